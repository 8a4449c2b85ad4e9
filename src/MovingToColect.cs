/*
 * Slides its object in a straight line to the MainCollector's position once startMoving is set.
 * The start point and duration are captured on the first physics step after that.
 */
using UnityEngine;

public class MovingToColect : MonoBehaviour {

    public bool startMoving;
    public Vector3 goToCollector = new Vector3();
    public Vector3 startPoint = new Vector3();
    public float lerpTime;
    public float currentTime;
    public float percent;

    public bool getPos = true;
	// Use this for initialization
	void Start ()
    {
        goToCollector = GameObject.Find("MainCollector").transform.position;
    }
	
	// Update is called once per frame
	void Update ()
    {
    }
    private void FixedUpdate()
    {
        if (startMoving)
        {
            if (getPos)
            {
                getPos = false;
                startPoint = transform.position;
                // The duration in seconds equals the vertical gap, so an object 4 units below the
                // collector takes 4 seconds to arrive.
                lerpTime = Mathf.Abs(startPoint.y - goToCollector.y);

            }
            currentTime += Time.deltaTime;
            // Clamping keeps percent at 1 once the time is up, so the object stays on the
            // collector.
            if (currentTime >= lerpTime)
            {
                currentTime = lerpTime;
            }
            percent = currentTime / lerpTime;
            transform.position = Vector3.Lerp(startPoint, goToCollector, percent);
        }
    }
}
