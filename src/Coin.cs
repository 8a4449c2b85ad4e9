/*
 * Moves a coin toward the collector. On hitting an object named Collector or MainCollector, it
 * adds to the coin goal, or to coins plus 1 GameTime, then gives 4 xp and 12 hallOFWealth and is
 * destroyed.
 */
using UnityEngine;

public class Coin : MonoBehaviour {

	void Start () {

		GetComponent<MovingToColect>().startMoving = true;
		if(Globals.HQ){
			InvokeRepeating("SelfRotation",1.0f,1.0f);
		}
	}

	void SelfRotation (){
		transform.Rotate (new Vector3(123,456,789)*Time.deltaTime);
	}

	void OnCollisionEnter(Collision colOb ){
		if(colOb.gameObject.name == "Collector" || colOb.gameObject.name == "MainCollector"){
			if(Globals.G3Bool){
				Globals.G3Int ++;
				GameObject.Find("Goals").GetComponent<GoalsPanel>().updatePanels();
			}else{
				Globals.coins++;
				GameObject.Find("Main").GetComponent<MainPanel>().updateCoinsAndOres(this.name);
				Globals.GameTime+=1;
			}
			Globals.xp+=4;
			Globals.hallOFWealth+=12;
			Destroy (this.gameObject);
		}
	}
}
