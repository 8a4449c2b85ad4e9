/*
 * Widens the camera to a 60-degree field of view while a round plays and narrows it to 1
 * otherwise, changing it only when the state flips.
 */
using UnityEngine;

public class MainCameraControl : MonoBehaviour {

	bool privState;
	void Start () {
		GetComponent<Camera> ().fieldOfView = 1;
	}
	
	void Update () {
		if (privState != Globals.isPlaying) {
			privState= Globals.isPlaying;
			if(Globals.isPlaying){
				GetComponent<Camera> ().fieldOfView = 60;
			}
			else {
				GetComponent<Camera> ().fieldOfView = 1;
			}
		}
	}
}
