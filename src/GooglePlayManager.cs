/*
 * Activates Play Games, signs in, checks network reach with a ping and reports scores to
 * leaderboards. A successful ping sets Globals.conectedToGP, which gates saving and leaderboard
 * updates in Globals. After 10 seconds without a reply it shows a no-internet message instead.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using GooglePlayGames;

public class GooglePlayManager : MonoBehaviour {

	bool platformIsActive;

	void Start ()
	{
		if (!platformIsActive) {
			PlayGamesPlatform.Activate ();
		}
		signIn ();
		StartCoroutine ("CheckConnection");
		
	}
	
	public Image logoCanvas;
	public Sprite gameLogo;
	public GameObject instrPnl;
	public TypeWritter instTxt;
	public string pingAddress = "203.0.113.10";

	/// <summary>
	/// Polls the ping once per frame. A finished ping with a time of 0 or more counts as connected
	/// and swaps in the gold-tinted logo. Past 10 seconds from the start, the message is typed out
	/// instead. Either way the coroutine ends, so a later reply is not seen.
	/// </summary>
	IEnumerator CheckConnection ()
	{
		float startTime = Time.timeSinceLevelLoad;
		Ping ping = new Ping (pingAddress);
		while (true) {

			// isDone only says the ping finished; a time of -1 says it did not reach the host.
			// This is the only thing that sets the connected flag.
			if (ping.isDone && ping.time >= 0) {
				Globals.conectedToGP= true;
				logoCanvas.sprite = gameLogo;
				logoCanvas.color = new Color32 (255, 215, 0, 255);
				yield break;
			}
			
			if (Time.timeSinceLevelLoad - startTime > 10f) {
				instrPnl.SetActive(true);
				// Clearing the text and flagging an update before setting the message restarts the
				// typing.
				instTxt.TypeText= string.Empty;
				instTxt.UpdateText= true;
				instTxt.TypeText= "Your device is not conected to the internet, you can not save your progress !";
				instTxt.UpdateText= true;
				yield break;
			}
			yield return new WaitForEndOfFrame ();
		}
	}


	void signIn ()
	{
		platformIsActive = true;
		Social.localUser.Authenticate ((bool success) => {
			// Stores the name whatever the success value.
			Globals.userName = Social.localUser.userName;
		});
	}

	public void OnShowLeaderBoard ()
	{
		if (Social.localUser.authenticated) {
			Social.ShowLeaderboardUI ();
		}
	}

	/// <summary>
	/// Leaderboard IDs, set in the Inspector.
	/// </summary>
	public string score, famous, coins, iron, copper, silver, gold, time;

	public void UpdateLeaderBoards ()
	{
		MTUpdateLeaderBoards ();
	}

	/// <summary>
	/// Each report runs inside the previous one's callback, whether or not that one succeeded, so
	/// the scores go out one after another. The time score is SumOfGameTime times 1000; 90 seconds
	/// sends 90000.
	/// </summary>
	void MTUpdateLeaderBoards ()
	{
		if (Social.localUser.authenticated) {
			Social.ReportScore (Globals.Gamescore, score, (bool successhs) => {
				Social.ReportScore (Globals.hallOFWealth, famous, (bool successhow) => {
					Social.ReportScore (Globals.coins, coins, (bool successc) => {
						Social.ReportScore (Globals.iron, iron, (bool successi) => {
							Social.ReportScore (Globals.coper, copper, (bool successco) => {
								Social.ReportScore (Globals.silver, silver, (bool successs) => {
									Social.ReportScore (Globals.gold, gold, (bool successg) => {
										Social.ReportScore (Globals.SumOfGameTime * 1000, time, (bool successt) => {
										});
									});
								});
							});
						});
					});
				});
			});
		}
	}
}
