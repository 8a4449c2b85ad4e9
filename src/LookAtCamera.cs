/*
 * Turns a canvas toward the camera named MapCamera. It searches by name until that camera exists,
 * then gives the canvas that camera once.
 */
using UnityEngine;
using UnityEngine.UI;

public class LookAtCamera : MonoBehaviour {

	public GameObject cam;
	
	void Start () {
	
	}
	
	void FixedUpdate () {
		if (cam == null) {
			cam= (GameObject)GameObject.Find("MapCamera");
		} else {
				if(cam.activeInHierarchy){
					if(GetComponent<Canvas>().worldCamera == null){
						GetComponent<Canvas>().worldCamera = cam.GetComponent<Camera>();
					}
				// Forward is set to point away from the camera, the direction a world-space canvas
				// needs to face to be read from it.
				transform.rotation = Quaternion.LookRotation (transform.position - cam.transform.position);
			}
		}
	}
}
