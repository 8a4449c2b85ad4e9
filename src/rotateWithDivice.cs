/*
 * Each physics step rotates the object by the accelerometer reading, with y doubled and z tripled.
 */
using UnityEngine;

public class rotateWithDivice : MonoBehaviour {
	void Start () {
		
	}
	
	void FixedUpdate () {
		Debug.Log (Input.acceleration);
		transform.Rotate (Input.acceleration.x, Input.acceleration.y * 2, Input.acceleration.z * 3);
	}
}
