/*
 * Grants a random reward for watching a rewarded video ad. AddClicked builds the candidate pool
 * from the Globals goal flags, then shows the ad, or hides this object if no ad is ready. The ad's
 * result callback hanldleAdRes draws one entry and credits it to a goal counter or to the regular
 * stock. It then shows a message through the TypeWritter on instText and removes the drawn entry.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Advertisements;

public class Ads : MonoBehaviour {

	public GameObject instPnl;
	public GameObject instText;


	/// <summary>
	/// Pool of reward names that hanldleAdRes draws from; entries persist between clicks, and each
	/// click appends again for every flag that is set.
	/// </summary>
	public List<string> rewards = new List<string>();

	void Start () {
	
	}
	
	void Update () {
	
	}

	public void AddClicked (){
		if(Globals.G1Bool){
			rewards.Add ("HourGlass");
		}
		if(Globals.G2Bool){
			rewards.Add ("XP");
		}
		if(Globals.G3Bool){
			rewards.Add("Coin");
		}
		if(Globals.G4Bool){
			rewards.Add("Iron");
		}
		if(Globals.G5Bool){
			rewards.Add("Copper");
		}
		if(Globals.G6Bool){
			rewards.Add("Silver");
		}
		if(Globals.G7Bool){
			rewards.Add("Gold");
		}
		if(Advertisement.IsReady ()){
			Advertisement.Show ("rewardedVideo", new ShowOptions(){ resultCallback = hanldleAdRes});
		}else{
			this.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Only a Finished result pays a reward, but hallOFWealth gains 456 and the object is hidden
	/// for every result. An empty pool falls back to a single Pick. Random.Range with int bounds
	/// excludes the upper one, so with three entries num is 0, 1 or 2.
	/// </summary>
	private void hanldleAdRes(ShowResult adRes){
		if(adRes == ShowResult.Finished){
			int num = 0;
			if(rewards.Count == 0){
				rewards.Add ("Pick");
			}
			num = Random.Range (0,rewards.Count);
			switch (rewards[num]) {

			case "Pick":
				Globals.pick++;
				break;
			case "LunchBox1":
				Globals.food++;
				break;
			case "LunchBox2":
				Globals.food += 2;
				break;
			case "LunchBox3":
				Globals.food += 3;
				break;
			case "XP":
				if(Globals.G2Bool){
					Globals.G2Int+=123;
				}else{
					Globals.xp+=123;
				}
				break;
			case "HourGlass":
				GameObject.Find("Player").GetComponent<GenerateBalls>().hourGlassNum ++;
				break;
			case "Coin":
				if(Globals.G3Bool){
					Globals.G3Int+=12;
				}else{
					Globals.coins+=12;
				}
				break;
			case "Iron":
				if(Globals.G4Bool){
					Globals.G4Int ++;
				}else{
					Globals.iron ++;
				}
				break;
			case "Copper":
				if(Globals.G5Bool){
					Globals.G5Int ++;
				}else{
					Globals.coper ++;
				}
				break;
			case "Silver":
				if(Globals.G6Bool){
					Globals.G6Int ++;
				}else{
					Globals.silver ++;
				}
				break;
			case "Gold":
				if(Globals.G7Bool){
					Globals.G7Int ++;
				}else{
					Globals.gold ++;
				}
				break;

			}
			instPnl.SetActive(true);
			if(rewards[num] == "LunchBox1"){
				instText.GetComponent<TypeWritter>().TypeText = "You get 1 small lunchbox";
			}else if(rewards[num] == "LunchBox2"){
				instText.GetComponent<TypeWritter>().TypeText = "You get 1 medium lunchbox";
			}else if(rewards[num] == "LunchBox3"){
				instText.GetComponent<TypeWritter>().TypeText = "You get 1 large lunchbox";
			}else if(rewards[num] == "XP"){
				instText.GetComponent<TypeWritter>().TypeText = "You get 123 experience points";
			}else if(rewards[num] == "Coin"){
				instText.GetComponent<TypeWritter>().TypeText = "You get 12 gold coins";
			}else{
				instText.GetComponent<TypeWritter>().TypeText = "You get 1   " + rewards[num];
			}
			instText.GetComponent<TypeWritter>().UpdateText = true;
			rewards.RemoveAt(num);
		}
		Globals.hallOFWealth+=456;
		this.gameObject.SetActive(false);
	}
}
