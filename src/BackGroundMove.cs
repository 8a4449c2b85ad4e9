/*
 * Drifts the background toward the camera's x and y while keeping its own z. From 24 seconds in,
 * and then every 36 seconds, checkCameraPosition makes the last target the new start and samples
 * the camera; FixedUpdate eases between the two over movingTime seconds.
 */
using UnityEngine;

public class BackGroundMove : MonoBehaviour {

	public GameObject cam;
	public Vector3 startPos = new Vector3();
	public Vector3 targetPos =  new Vector3();
	float stedyZ;
	public float movingTime;
	float currentTime;
	float percent;

	void Start () {
		stedyZ = transform.position.z;
		startPos = transform.position;
		targetPos = transform.position;

		InvokeRepeating("checkCameraPosition",24.0f,36.0f);
	}

	void checkCameraPosition(){
		currentTime = 0;
		startPos = targetPos;
		targetPos = new Vector3(cam.transform.position.x,cam.transform.position.y,stedyZ);
	}

	void FixedUpdate () {

		currentTime += Time.deltaTime;
        if (currentTime >= movingTime)
        {
            currentTime = movingTime;
        }
        percent = currentTime / movingTime;
        transform.position = Vector3.Lerp(startPos,targetPos,percent);
	}
}
