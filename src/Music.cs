/*
 * Picks one random clip at start. Each frame it restarts that clip if it has stopped while sound
 * effects are on and a game is running, and stops it otherwise.
 */
using UnityEngine;

public class Music : MonoBehaviour {

    public AudioClip[] music;

	// Use this for initialization
	void Start () {

        GetComponent<AudioSource>().clip = (music[Random.Range(0, music.Length)]);
        
    }
	
	// Update is called once per frame
	void Update () {
        if (Globals.ActiveSoundFX && Globals.isPlaying)
        {
            if (!GetComponent<AudioSource>().isPlaying)
            {
                GetComponent<AudioSource>().Play();
            }
            
        }
        else
        {
            GetComponent<AudioSource>().Stop();
        }

	}
}
