/*
 * Moves an ore bar toward the collector and pays out once its collect flag is set, either on
 * touching an object tagged Collector or from outside. BarCollection reads the ore from the
 * object's name. If that ore's goal flag is on, the goal counter rises and the Goals panel
 * refreshes; otherwise the stock rises, the Main panel updates and GameTime gains 2.
 */
using UnityEngine;

public class Bar : MonoBehaviour {

	public bool collect;

	void Start () {
		collect = false;
		GetComponent<MovingToColect>().startMoving = true;
	}

	void Update () {
		if(collect){
			BarCollection ();
		}
	}

	void OnCollisionEnter(Collision colOb ){
		if(colOb.gameObject.tag == "Collector"){
			collect = true;
		}
	}

	void BarCollection(){

		// Rewards per ore as xp/hallOFWealth are Iron 9/23, Copper 15/45, Silver 22/67 and Gold
		// 30/89; a bar with any other name is destroyed without reward.
		if(name == "Iron"){
			if(Globals.G4Bool){
				Globals.G4Int++;
				GameObject.Find("Goals").GetComponent<GoalsPanel>().updatePanels();
			}else{
				Globals.iron++;
				GameObject.Find("Main").GetComponent<MainPanel>().updateCoinsAndOres(this.name);
				Globals.GameTime+=2;
			}
			Globals.xp+=9;
			Globals.hallOFWealth+=23;
		}else if(name == "Copper"){
			if(Globals.G5Bool){
				Globals.G5Int++;
				GameObject.Find("Goals").GetComponent<GoalsPanel>().updatePanels();
			}else{
				Globals.coper++;
				GameObject.Find("Main").GetComponent<MainPanel>().updateCoinsAndOres(this.name);
				Globals.GameTime+=2;
			}
			Globals.xp+=15;
			Globals.hallOFWealth+=45;
		}else if(name == "Silver"){
			if(Globals.G6Bool){
				Globals.G6Int++;
				GameObject.Find("Goals").GetComponent<GoalsPanel>().updatePanels();
			}else{
				Globals.silver++;
				GameObject.Find("Main").GetComponent<MainPanel>().updateCoinsAndOres(this.name);
				Globals.GameTime+=2;
			}
			Globals.xp+=22;
			Globals.hallOFWealth+=67;
		}else if(name == "Gold"){
			if(Globals.G7Bool){
				Globals.G7Int++;
				GameObject.Find("Goals").GetComponent<GoalsPanel>().updatePanels();
			}else{
				Globals.gold++;
				GameObject.Find("Main").GetComponent<MainPanel>().updateCoinsAndOres(this.name);
				Globals.GameTime+=2;
			}
			Globals.xp+=30;
			Globals.hallOFWealth+=89;
		}

		// Destroy takes effect at the end of the frame, so Update does not pay out a second time.
		Destroy (gameObject);
	}
	
}
