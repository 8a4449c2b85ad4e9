/*
 * Shows or hides the menu's new-game and replay buttons each frame from coins, level and active
 * goals, and forwards button presses to scripts on the Player object.
 */
using UnityEngine;

public class MainMenuPanel : MonoBehaviour {

	public GameObject PrvGameBtn;
	public GameObject NewGameBtn;
	public GameObject instPanel;
	public GameObject instTxt;
	// Use this for initialization
	void Start () { 
 
	}
	
	// Update is called once per frame
	void Update () {
	 // New game needs every goal slot cleared and at least 10 + level + ceil(0.1 * level) coins,
	 // which is 16 at level 5. Replay alone needs 10 coins.
	 if (Globals.coins >= 10 + Globals.level + (int)System.Math.Ceiling(0.1 * Globals.level ) && !Globals.G1Bool && !Globals.G2Bool && !Globals.G3Bool && !Globals.G4Bool && !Globals.G5Bool && !Globals.G6Bool && !Globals.G7Bool) {
			NewGameBtn.SetActive (true);
			PrvGameBtn.SetActive (true);
		} else if (Globals.coins >= 10) {
			NewGameBtn.SetActive (false);
			PrvGameBtn.SetActive (true);
		} else {
			NewGameBtn.SetActive (false);
			PrvGameBtn.SetActive (false);
		}  
	}
	
	public void BuyAndNewGame ()
	{
		GameObject.Find ("Player").GetComponent<GenerateBalls> ().NewGameFuction ();
		}

	public void ReplayAndNewGame ()
	{
		// The map is hidden before the level is replayed.
		GameObject.Find ("Player").GetComponent<MapManagment> ().hideMap ();
		GameObject.Find ("Player").GetComponent<GenerateBalls> ().replayLevel ();
		}

	public void ToggleSounds ()
	{
		Globals.ActiveSoundFX = !Globals.ActiveSoundFX;
	}
}
