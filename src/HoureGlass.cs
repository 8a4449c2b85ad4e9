/*
 * A pickup that, once a second for freezTimeSeconds seconds, adds a second to the round clock and
 * to xp, then destroys itself.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HoureGlass : MonoBehaviour {
	public int freezTimeSeconds;
	AudioSource hgAudio;
	// Use this for initialization
	void Awake () {
		hgAudio = gameObject.GetComponent<AudioSource> ();
	}

	void Start () {
		if (!Globals.ActiveSoundFX) {
			hgAudio.mute = true;
		} else {
			hgAudio.volume = Globals.SoundFx;
		}
		InvokeRepeating ("secTimer", 1, 1);
	}
	
	void secTimer ()
	{
		freezTimeSeconds -= 1;
		Globals.GameTime += 1;
		Globals.xp += 1;
		// Only an exact zero destroys it; a start value of zero or less keeps counting.
		if (freezTimeSeconds == 0) {
			Destroy (gameObject);
		}
	}

	void Update () 
	{

	}
}
