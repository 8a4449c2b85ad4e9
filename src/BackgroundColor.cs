/*
 * Tints the mesh material from three channel values in 0 to 255, scaled by about 1/255 into a
 * Color. It starts from a shade based on level, then changeBackColor steps one channel at a time,
 * each bouncing between its bounds.
 */
using UnityEngine;
using System.Collections.Generic;

public class BackgroundColor : MonoBehaviour {

	MeshRenderer pMesh;
	bool runFirst;
	public int colorIndex,inDecIndex;
	public float r , g ,b;

	public List<bool> inDec = new List<bool>();

	void Start () {

		pMesh = GetComponent<MeshRenderer> ();
		runFirst = true;

		InvokeRepeating("colorTimer",12.0f,34.0f);
	}
	
	void Update () {
		if(runFirst && Globals.level > 0){
			runFirst = false;

			// Runs once, when level first exceeds 0; the offsets grow with level, and blue is
			// lowered most, by 3 to 4 times level.
			r = 255 -  Random.Range(0,Globals.level);
			g = 255 - Random.Range(Globals.level,2*Globals.level);
			b = 255 - Random.Range (3*Globals.level,4*Globals.level);

		}
	}

	void colorTimer(){
		colorIndex = Random.Range (0,2);
	}

	public void changeBackColor(int plusColor){

		// colorIndex advances before it is used, so after colorTimer picks 0 the next change hits
		// green. inDec needs three entries, and true means the channel is rising.
		if(colorIndex < 2){
			colorIndex++;
		}else{
			colorIndex = 0;
		}

		if(colorIndex == 0){
			
			if(inDec[0]){
				r += plusColor;
				if(r >= 225){
					r = 255;
					inDec[0] = false;
				}

			}else if(!inDec[0]){
				r -= plusColor;
				if(r <= 0){
					r = 0;
					inDec[0] = true;
				}
			}
		}else if(colorIndex == 1){
			if(inDec[1]){
				g += plusColor;
				if(g >= 225){
					g = 255;
					inDec[1] = false;
				}

			}else if(!inDec[1]){
				g -= plusColor;
				if(g <= 0){
					g = 0;
					inDec[1] = true;
				}
			}
		}else if(colorIndex == 2){
			if(inDec[2]){
				b += plusColor;
				if(b >= 225){
					b = 255;
					inDec[2] = false;
				}

			}else if(!inDec[2]){
				b -= plusColor;
				if(b <= 0){
					b = 0;
					inDec[2] = true;
				}
			}
		}

		pMesh.material.color = new Color(r*0.003921f,g*0.003921f,b*0.003921f,1);

	}
}
