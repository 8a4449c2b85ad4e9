/*
 * Handles the back key, which Unity reports as Escape on Android, by closing one open panel per
 * press.
 */
using UnityEngine;

public class HandleAndroidButtons : MonoBehaviour {

	public GameObject main;
	public GameObject xChange;
	public GameObject instructions;
	public GameObject endGame;
	public GameObject options;
	public GameObject help;
	public GameObject cameraOpts;
	public GameObject exit;
	
	void Start () {
	
	}
	
	void Update () {
		// Panels are checked in a fixed priority order, and only the first open one is closed.
		// Leaving the end panel reopens main, and on the main screen the exit prompt appears.
		if (Input.GetKeyDown(KeyCode.Escape)==true)
		{
			if(cameraOpts.activeInHierarchy){
				cameraOpts.SetActive(false);
			}
			else if(help.activeInHierarchy){
				help.SetActive(false);
			}
			else if(options.activeInHierarchy){
				options.SetActive(false);
			}
			else if(endGame.activeInHierarchy){
				main.SetActive(true);
				endGame.SetActive(false);
			}
			else if(instructions.activeInHierarchy){
				instructions.SetActive(false);
			}
			else if(xChange.activeInHierarchy){
				xChange.SetActive(false);
			}
			else if(main.activeInHierarchy){
				exit.SetActive(true);
			}
		}
	}
	
	public void exitApp(){
		Application.Quit ();
	}
}
