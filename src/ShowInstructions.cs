/*
 * Builds instruction text and passes it to the TypeWritter on InstGO by setting its TypeText and
 * then raising its UpdateText flag, which that component checks each frame. Start queues a fixed
 * greeting; newRoundInstructions joins the current level with one sentence for each goal flag set
 * in Globals.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowInstructions : MonoBehaviour {

    public Text InstTxt;
    public GameObject InstGO;

    public string newInstTxt;

    // Use this for initialization
    void Start () {
        InstTxt.text = string.Empty;
        InstGO.GetComponent<TypeWritter>().TypeText = "hi miner, tap on the mine symbol to start digging";
        InstGO.GetComponent<TypeWritter>().UpdateText = true;
    }

    // Update is called once per frame
    void Update () {
		
	}

    public void updateText(string newTxt)
    {
        InstGO.GetComponent<TypeWritter>().TypeText = newTxt;
        InstGO.GetComponent<TypeWritter>().UpdateText = true;
    }

    public void newRoundInstructions()
    {
        // Reset so each call builds the summary from scratch rather than adding to the previous
        // round's text.
        newInstTxt = string.Empty;


        newInstTxt += "Mine : " + Globals.level.ToString() + "   ";
        if (Globals.G1Bool) // Time
        {
            // The remaining amount is divided by 60 and rounded up, e.g. G1Goal 300 and G1Int 150
            // give 150/60 = 2.5, shown as 3 minutes.
            newInstTxt += "Play for " + Mathf.Ceil((Globals.G1Goal-Globals.G1Int)/60f).ToString() + " minutes.   ";
        }
        if (Globals.G2Bool)
        {
            newInstTxt += "Get " + (Globals.G2Goal - Globals.G2Int).ToString() + " XP points.   ";
        }
        if (Globals.G3Bool)
        {
            newInstTxt += "Gather " + (Globals.G3Goal - Globals.G3Int).ToString() + " coins. - Clear 4 rocks.  ";
        }
        if (Globals.G4Bool)
        {
            newInstTxt += "Gather " + (Globals.G4Goal - Globals.G4Int).ToString() + " iron mineral. - Clear 9 rocks.   ";
        }
        if (Globals.G5Bool)
        {
            newInstTxt += "Gather " + (Globals.G5Goal - Globals.G5Int).ToString() + " copper bars. - Clear 15 rocks.   ";
        }
        if (Globals.G6Bool)
        {
            newInstTxt += "Gather " + (Globals.G6Goal - Globals.G6Int).ToString() + " silver bars. - Clear 22 rocks.   ";
        }
        if (Globals.G7Bool)
        {
            newInstTxt += "Gather " + (Globals.G7Goal - Globals.G7Int).ToString() + " gold bars. - Clear more than 30 rocks.   ";
        }
        Debug.Log("GOALSSS TEXT :  " + newInstTxt);

        InstGO.GetComponent<TypeWritter>().TypeText = newInstTxt;
        // If this text matches what TypeWritter typed last, it hides its panel instead of typing.
        InstGO.GetComponent<TypeWritter>().UpdateText = true;
    }
}
