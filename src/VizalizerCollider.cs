using UnityEngine;

public class VizalizerCollider : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

   /// <summary>
   /// Only objects tagged Ball or Obstacle are revealed; the renderer is switched on, never off.
   /// </summary>
   void OnTriggerEnter( Collider otherObj)
    {
        if(otherObj.gameObject.tag == "Ball" || otherObj.gameObject.tag == "Obstacle")
        {
            if(otherObj.gameObject.GetComponent<MeshRenderer>().enabled == false)
            {
                otherObj.gameObject.GetComponent<MeshRenderer>().enabled = true;
            }
        }
    }

}
