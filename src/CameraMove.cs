/*
 * Moves the camera in one of three modes taken from Globals. Auto mode eases over movingTime
 * toward a point built from one ball's x and another ball's y. Phone mode tilts with the
 * accelerometer inside a fixed box, and mixed mode swaps between the two every movingTime + 24
 * seconds. Target balls come from findballforTarget, which consumes a cached list of visible balls
 * and refills it from the scene; GetCoordinates sets the targets, and CheckForPos turns them into
 * a new move when the current one ends.
 */
using UnityEngine;
using System.Collections.Generic;

public class CameraMove : MonoBehaviour {

	public SelectBalls bSelect;
	Vector3 startPos = new Vector3();
	Vector3 targetPos =  new Vector3();
	Vector3 awakePos = new Vector3();
	Vector3 ballPos = new Vector3();
	float stedyZ;
	public float movingTime;
	public bool  autoMovment,cameraMovment,mixedMovmentOrder,mixedMovment;
    public GameObject up1, up2, up3;
    public bool mixCameraShake;
    public int ballIndex;
    float currentTime;
	float percent;
	bool canCheckForCoordinates;

	public List<GameObject> visableBall = new List<GameObject>();
	
	public GameObject cameraX,cameraY;
	public List<GameObject> aristera = new List<GameObject>(), dexia = new List<GameObject>(), kato = new List<GameObject>();

	public float offsetAr,offsetDex,offsetKato;
	public float limitAr,limitDex,limitKato;
	public float sensitivity;

    void Start()
    {
        if (up1.activeInHierarchy || up2.activeInHierarchy || up3.activeInHierarchy)
        {
            transform.position = new Vector3(0.7f, -1.44f, Globals.CamPosZ);
        }
        else
        {
            transform.position = new Vector3(0.7f, -12.7f, Globals.CamPosZ);
        }
		globalsCamOptionHasChaneged ();
		awakePos = transform.position;
		startPos = transform.position;
		targetPos = transform.position;
		// GetCoordinates runs from 12 s onward every 2 × movingTime, so targets change about every
		// second move.
		InvokeRepeating("GetCoordinates",12, movingTime*2);
		InvokeRepeating("TogleInMixedMovment",1, movingTime+24);
	}

    /// <summary>
    /// With only CameraMix set, both movement flags copy false, so the camera holds still until the
    /// first toggle.
    /// </summary>
    public void globalsCamOptionHasChaneged()
    {
		autoMovment = Globals.CameraAuto;
		cameraMovment = Globals.CameraPhone;
		mixedMovmentOrder = Globals.CameraMix;
    }

	void TogleInMixedMovment(){
		if (mixedMovmentOrder) {
			if (mixCameraShake) {
				mixCameraShake = false;
				autoMovment = true;
				cameraMovment = false;
				GetCoordinates();
			} else {
				cameraMovment = true;
				autoMovment = false;
				mixCameraShake = true;
			}
		}
	}

	public void GetCoordinates (){
		canCheckForCoordinates = false;
		if(autoMovment){
			GameObject cX = findballforTarget();
			cameraX = cX;
			GameObject cY = findballforTarget();
			cameraY = cY;
		}
		canCheckForCoordinates = true;
	}


	/// <summary>
	/// For each side, the first active object in list order sets the limit, plus its offset: x for
	/// left and right, y for the bottom.
	/// </summary>
	public void findLimits(){
		Debug.Log ( "findLimits  + " +  aristera.Count + "   +  " +  dexia.Count + "   +   " + kato.Count );
		for(int i = 0; i < aristera.Count; i++){
			if(aristera[i].activeInHierarchy){
				limitAr = aristera [i].transform.position.x + offsetAr;
				Debug.Log (aristera[i].name);
				break;
			}
		}

		for(int i = 0; i < dexia.Count; i++){
			if(dexia[i].activeInHierarchy){
				limitDex = dexia [i].transform.position.x + offsetDex;
				Debug.Log(dexia[i].name);
				break;
			}
		}

		for(int i = 0; i < kato.Count; i++){
			if(kato[i].activeInHierarchy){
				limitKato = kato [i].transform.position.y + offsetKato;
				Debug.Log(kato[i].name);
				break;
			}
		}
	}

	/// <summary>
	/// Every ball examined is removed whether or not it is chosen, and ballIndex counts up with
	/// each one; it resets to 0 once it reaches Count - 1. Example: list [A, B, C], ballIndex 0, A
	/// outside the limits and B inside: A is removed, B shifts to 0 and is taken, leaving [C] with
	/// ballIndex 2. The first pass needs a ball inside limitAr..limitDex and at or above limitKato;
	/// the second pass takes any active visible ball. Returns null when no visible ball is found.
	/// </summary>
	GameObject findballforTarget(){
		GameObject ob = null;

		if (visableBall.Count > 0) {

			if (ballIndex >= visableBall.Count-1) {
				ballIndex = 0;
			}
			int index = ballIndex;

			for (int i = index; i < visableBall.Count; i++) {
				ballIndex++;

				if (visableBall [i].activeInHierarchy && visableBall [i].GetComponent<MeshRenderer> ().isVisible) {

					if (visableBall [i].transform.position.x >= limitAr) {
						if (visableBall [i].transform.position.x <= limitDex) {
							if (visableBall [i].transform.position.y >= limitKato) {
								ob = visableBall [i];
								visableBall.RemoveAt (i);
								break;
							}
						}
					}
				}

				// Removing at i shifts the next ball into i, so i steps back to check it.
				visableBall.RemoveAt (i);
				i--;
			}
		}

		// An emptied list is refilled with the active, visible balls in the scene.
		if (visableBall.Count == 0) {
			GameObject[] ball = GameObject.FindGameObjectsWithTag ("Ball");
			for (int i = 0; i < ball.Length; i++) {
				if (ball [i].activeInHierarchy && ball [i].gameObject.GetComponent<MeshRenderer> ().isVisible) {
					visableBall.Add (ball [i]);
				}
			}
            ballIndex = 0;
		}

		if (ob == null && visableBall.Count > 0) {

			if (ballIndex >= visableBall.Count-1) {
				ballIndex = 0;
			}
			int index = ballIndex;

			for (int i =index; i < visableBall.Count; i++) {
				ballIndex++;
				if (visableBall [i].activeInHierarchy && visableBall [i].GetComponent<MeshRenderer>().isVisible) {
					ob = visableBall [i];
					visableBall.RemoveAt (i);
					break;
				}
				visableBall.RemoveAt (i);
				i--;
			}
		}

		if(visableBall.Count == 0){
			GameObject[] ball = GameObject.FindGameObjectsWithTag ("Ball");
			for (int i = 0; i < ball.Length; i++) {
				if (ball [i].activeInHierarchy && ball [i].gameObject.GetComponent<MeshRenderer> ().isVisible) {
					visableBall.Add (ball [i]);
				}
			}
            ballIndex = 0;
		}
		return ob;
	}


    void CheckForPos()
    {
		if(autoMovment){
			if (Globals.isPlaying && cameraX != null && cameraY != null) {
				startPos = targetPos;
				// Waits until both targets are set; the new move begins where the last target was.
				targetPos = new Vector3 (cameraX.transform.position.x, cameraY.transform.position.y, Globals.CamPosZ);
				currentTime = 0.0f;
			} 
		}
    }
	
	void FixedUpdate () {

		if(cameraMovment){
			// Tilt moves the camera, with y inverted and doubled. Example: acceleration.x 0.5 with
			// sensitivity 0.2 moves it 0.1 per step. The position is then clamped to x
			// -8.32..10.36 and y -14.2..0.09.
			transform.Translate(Input.acceleration.x*sensitivity,Input.acceleration.y*sensitivity*-2,0);

			if(transform.position.x < -8.32f){
				transform.position = new Vector3 (-8.32f,transform.position.y,Globals.CamPosZ);
			}else if(transform.position.x > 10.36f){
				transform.position = new Vector3 (10.36f,transform.position.y,Globals.CamPosZ);
			}
			if(transform.position.y < -14.2){
				transform.position = new Vector3 (transform.position.x,-14.2f,Globals.CamPosZ);
			}else if(transform.position.y > 0.09f){
				transform.position = new Vector3 (transform.position.x,0.09f,Globals.CamPosZ);
            }

        }

		if (autoMovment) {

			currentTime += Time.deltaTime;
			// On arrival, currentTime stays at movingTime, so CheckForPos is retried every step
			// until targets exist and play is on.
			if (currentTime >= movingTime) {
				currentTime = movingTime;
            	CheckForPos();
			} else {
				percent = currentTime / movingTime;
				transform.position = Vector3.Lerp (startPos, targetPos, percent);
			}
		}
	}

	// Update is called once per frame
	void Update () {

		// Missing targets are sought in any mode; a target that was switched off is replaced only
		// in auto mode.
		if (cameraX == null || cameraY == null) {
			GetCoordinates ();
		}else if(!cameraX.activeInHierarchy || !cameraY.activeInHierarchy){
			if (canCheckForCoordinates && autoMovment) {
				GetCoordinates ();
			}
		}
	}

	void OnEnable(){

		// Auto takes priority over phone, and phone over mixed. OnEnable runs before Start.
		if (Globals.CameraAuto) {
			autoMovment = true;
			cameraMovment = false;
			mixedMovmentOrder = false;
		} else if (Globals.CameraPhone) {
			cameraMovment = true;
			autoMovment = false;
			mixedMovmentOrder = false;
		}else if (Globals.CameraMix) {
			mixedMovmentOrder = true;
			autoMovment = false;
			cameraMovment = false;
		}
		GetCoordinates ();
	}
}
