using UnityEngine;

/// <summary>
/// The object is destroyed on the first frame its hits reach zero or below.
/// </summary>
public class Obst : MonoBehaviour {

    public int hits;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (hits <= 0)
        {
            Destroy(gameObject);
        }

	}
}
