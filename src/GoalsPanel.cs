/*
 * Shows one panel and progress slider for each active goal slot in Globals. SetGoals runs when
 * goals are set or restored and sizes each active slider from its target. updatePanels runs once a
 * second, clears slots whose progress met the target, and marks the level completed once no slot
 * is active.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GoalsPanel : MonoBehaviour {

	public GameObject G1Panel;
	public GameObject G2Panel;
	public GameObject G3Panel;
	public GameObject G4Panel;
	public GameObject G5Panel;
	public GameObject G6Panel;
	public GameObject G7Panel;
	public GameObject showAddBtn;
	
	public Slider G1Sld;
	public Slider G2Sld;
	public Slider G3Sld;
	public Slider G4Sld;
	public Slider G5Sld;
	public Slider G6Sld;
	public Slider G7Sld;
	
	// Use this for initialization
	void Start () {
		// All panels and the ad button start hidden until the first update one second later.
		G1Panel.SetActive(false);
		G2Panel.SetActive(false);
		G3Panel.SetActive(false);
		G4Panel.SetActive(false);
		G5Panel.SetActive(false);
		G6Panel.SetActive(false);
		G7Panel.SetActive(false);
		showAddBtn.SetActive(false);
		InvokeRepeating ("updatePanels", 1, 1);
	}
	
	/// <summary>
	/// A slot is cleared once Int &gt;= Goal, so a target of zero or less clears on the next tick.
	/// Its slider keeps the last value below the target. When no slot is active, including before
	/// any goal was set, hasCompletedLevel becomes true.
	/// </summary>
	public void updatePanels()
	{
		if (Globals.G1Bool) {
			if(Globals.G1Int >= Globals.G1Goal){
				Globals.G1Bool = false;
			}
			else{
				G1Sld.value = Globals.G1Int;
			}
		}
		
		if (Globals.G2Bool) {
			if(Globals.G2Int >= Globals.G2Goal){
				Globals.G2Bool = false;
			}
			else{
				G2Sld.value = Globals.G2Int;
			}
		}
		
		if (Globals.G3Bool) {
			if(Globals.G3Int >= Globals.G3Goal){
				Globals.G3Bool = false;
			}
			else{
				G3Sld.value = Globals.G3Int;
			}
		}
		
		if (Globals.G4Bool) {
			if (Globals.G4Int >= Globals.G4Goal) {
				Globals.G4Bool = false;
			} else {
				G4Sld.value = Globals.G4Int;
			}
		}
		
		if (Globals.G5Bool) {
			if (Globals.G5Int >= Globals.G5Goal) {
				Globals.G5Bool = false;
			} else {
				G5Sld.value = Globals.G5Int;
			}
		}
		
		if (Globals.G6Bool) {
			if (Globals.G6Int >= Globals.G6Goal) {
				Globals.G6Bool = false;
			} else {
				G6Sld.value = Globals.G6Int;
			}
		}	
		
		if (Globals.G7Bool) {
			if (Globals.G7Int >= Globals.G7Goal) {
				Globals.G7Bool = false;
			} else {
				G7Sld.value = Globals.G7Int;
			}
		}

		G1Panel.SetActive(Globals.G1Bool);
		G2Panel.SetActive(Globals.G2Bool);
		G3Panel.SetActive(Globals.G3Bool);
		G4Panel.SetActive(Globals.G4Bool);
		G5Panel.SetActive(Globals.G5Bool);
		G6Panel.SetActive(Globals.G6Bool);
		G7Panel.SetActive(Globals.G7Bool);

		if(!Globals.G1Bool && !Globals.G2Bool && !Globals.G3Bool && !Globals.G4Bool && !Globals.G5Bool && !Globals.G6Bool && !Globals.G7Bool)
		{
			Globals.hasCompletedLevel = true;
		}

		// showAdd is consumed here, so the ad button appears at most once each time it is set, and
		// only while connected.
		if(Globals.conectedToGP && Globals.showAdd)
		{
			Globals.showAdd = false;
			if(!showAddBtn.activeInHierarchy)
			{
				showAddBtn.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// Only maxValue is set here; the slider values follow on the next updatePanels tick.
	/// </summary>
	public void SetGoals()
	{

		G1Panel.SetActive(Globals.G1Bool);
		G2Panel.SetActive(Globals.G2Bool);
		G3Panel.SetActive(Globals.G3Bool);
		G4Panel.SetActive(Globals.G4Bool);
		G5Panel.SetActive(Globals.G5Bool);
		G6Panel.SetActive(Globals.G6Bool);
		G7Panel.SetActive(Globals.G7Bool);

		if (Globals.G1Bool) {
			G1Sld.maxValue = Globals.G1Goal;
		}
		
		if (Globals.G2Bool) {
			G2Sld.maxValue = Globals.G2Goal;
		}
		
		if (Globals.G3Bool) {
			G3Sld.maxValue = Globals.G3Goal;
		}
		
		if (Globals.G4Bool) {
			G4Sld.maxValue = Globals.G4Goal;
		}
		
		if (Globals.G5Bool) {
			G5Sld.maxValue = Globals.G5Goal;
		}
		
		if (Globals.G6Bool) {
			G6Sld.maxValue = Globals.G6Goal;
		}

		if (Globals.G7Bool) {
			G7Sld.maxValue = Globals.G7Goal;
		}
	}
	
}
