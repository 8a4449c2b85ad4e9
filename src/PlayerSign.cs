/*
 * Steers the map's player marker with a NavMeshAgent toward targetObject.
 */
using UnityEngine;
using UnityEngine.AI;

public class PlayerSign : MonoBehaviour {

    public GameObject targetObject;
    NavMeshAgent nav;

    public bool moving;
    public float speed;

	// Use this for initialization
	void Start () {
        nav = GetComponent<NavMeshAgent>();
    }

    private void FixedUpdate()
    {
        if (moving)
        {
            nav.SetDestination(targetObject.transform.position);

            // Movement stops once the agent is within 0.5 units of the target.
            if (nav.remainingDistance <0.5f)
            {
                moving = false;
            }
        }
        // Speed is a twelfth of the straight-line distance, so a marker 60 units away moves at 5
        // and slows as it closes in. This runs even when the marker is not moving.
        speed = Vector3.Distance(transform.position, targetObject.transform.position);
        speed = speed/12f;
       
            nav.speed = speed;

    }
}
