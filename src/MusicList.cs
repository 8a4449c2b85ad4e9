/*
 * Each frame keeps the background music muted, or unmuted at the Globals.Music volume. Every 187
 * seconds after an 18-second delay it makes sure the music is playing.
 */
using UnityEngine;

public class MusicList : MonoBehaviour {

    public AudioClip normal;
    public AudioClip high;

    AudioSource music;

	// Use this for initialization
	void Start () {
        music = GetComponent<AudioSource>();
        InvokeRepeating("handleMusic", 18, 187);
    }

    void handleMusic()
    {
        
        
            if (!music.isPlaying)
            {
                music.Play();
            }
            // Play is called again after the clip switch, so the high clip restarts from its
            // beginning at each check while Gamescore stays above hScore.
            if (Globals.Gamescore > Globals.hScore )
            {
                music.clip = high;
                music.Play();
            }
        

    }
    

    // Update is called once per frame
    void Update () {

        if (Globals.ActiveMusic )
        {
            
            music.mute = false;
            music.volume = Globals.Music;
            
        }
        else
        {
            music.mute = true;
           
        }
        
	}
}
