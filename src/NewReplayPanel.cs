using UnityEngine;

/// <summary>
/// Shows only the new-level button after a completed level, otherwise only the replay button.
/// </summary>
public class NewReplayPanel : MonoBehaviour {

    public GameObject newBtn;
    public GameObject replayBtn;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (Globals.hasCompletedLevel)
        {
            newBtn.SetActive(true);
            replayBtn.SetActive(false);
         } else
        {
            newBtn.SetActive(false);
            replayBtn.SetActive(true);
        }
	}
}
