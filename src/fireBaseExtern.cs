/*
 * Links the game to page script through Application.ExternalEval and receives data back through
 * public methods called by name. FireNewUser sets the starting picks and coins, and callFire runs
 * the script text held in ConectToFireNewUser. gotDataFromFire adds stored coins and ore to
 * Globals, overwrites the seven G counters and sets the sound flag, then shows the instruction
 * panel.
 */
using UnityEngine;

public class fireBaseExtern : MonoBehaviour
{
    // Start is called before the first frame update
    public string ConectToFireNewUser;

    string fireID;

    public GameObject Instr;
    public GameObject InstrPanel;
    void Start()
    {
        
    }

    public void FireNewUser()
    {
        Globals.pick = 3;
        Globals.coins = 16;
    }
    public void callBackFromNewUser(string newbaseID)
    {
        fireID = newbaseID;
        //this is just an inner call...
        Application.ExternalEval("window.alert(\"" + EscapeForScript(fireID) + "\")");
    }

    /// <summary>
    /// Backslashes are doubled first so that the backslashes added by the later replacements are
    /// not doubled again; quotes, line breaks and "&lt;" become escape sequences inside the quoted
    /// string. Null gives an empty string.
    /// </summary>
    static string EscapeForScript(string value)
    {
        if (value == null)
            return "";
        return value.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("'", "\\'")
            .Replace("\n", "\\n").Replace("\r", "\\r").Replace("<", "\\x3C");
    }


    public void callFire() {
        Application.ExternalEval(ConectToFireNewUser);
    }

    /// <summary>
    /// Values arrive as text. int.Parse throws on empty or non-numeric text, and Globals values set
    /// before that point stay changed. Copper comes from the browse argument, and bucks, the food
    /// values, tsugrana, xp and HScore are not read here.
    /// </summary>
    public void gotDataFromFire(string baseID, string browse, string bucks, string coins, string food1, string food2, string food3,
        string gold, string iron, string silver, string tsugrana, string xp, string HScore,
        string G1,
        string G2,
        string G3,
        string G4,
        string G5,
        string G6,
        string G7,
        string sounds)
    {
        fireID = baseID;

        Globals.coins += int.Parse(coins);
        Globals.iron += int.Parse(iron);
        Globals.coper += int.Parse(browse);
        Globals.silver += int.Parse(silver);
        Globals.gold += int.Parse(gold);

        Globals.G1Int = int.Parse(G1);
        Globals.G2Int = int.Parse(G2);
        Globals.G3Int = int.Parse(G3);
        Globals.G4Int = int.Parse(G4);
        Globals.G5Int = int.Parse(G5);
        Globals.G6Int = int.Parse(G6);
        Globals.G7Int = int.Parse(G7);

        // Any sounds value other than exactly "true" or "false" leaves the setting unchanged.
        if (sounds == "true")
        {
            Globals.ActiveSoundFX = true;
        }
        else if (sounds == "false")
        {
            Globals.ActiveSoundFX = false;
        }

        InstrPanel.SetActive(true);
    }

    public void fireUpdate()
    {
    }


}
