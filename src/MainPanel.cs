/*
 * Shows the player's totals on a HUD: pick and lunch counts, one resource counter at a time, a
 * timer bar and an XP bar, all read from static Globals fields. Start sets the starting logo and
 * XP goal, then schedules updateBars. The other update methods are public and run only when other
 * code calls them. When XP reaches the goal, updateBars adds the goal to hallOFWealth, sets
 * Globals.showAdd and raises the goal.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class MainPanel : MonoBehaviour {

    public Image LogoIm;
    public Sprite GLogo;
    public Sprite GPLogo;

    public TextMeshProUGUI picksTxt;
    public TextMeshProUGUI lunchesTxt;

    public GameObject coinIm;
    public TextMeshProUGUI coinTxt;
    public GameObject ironIm;
    public TextMeshProUGUI ironTxt;
    public GameObject copperIm;
    public TextMeshProUGUI copperTxt;
    public GameObject silverIm;
    public TextMeshProUGUI silverTxt;
    public GameObject goldIm;
    public TextMeshProUGUI goldTxt;

    public Slider XPBar;
    public Slider timerBar;

    /// <summary>
    /// Runs once a second, starting 12 seconds after Start. maxValue is reassigned only when the
    /// goal has changed.
    /// </summary>
    void updateBars()
    {
        timerBar.value = (float)Globals.GameTime;
        if(XPBar.maxValue != Globals.xpGoal)
         {
            XPBar.maxValue = Globals.xpGoal;
         }
        XPBar.value = Globals.xp;
        // The whole goal is banked and xp drops to 0, so any surplus is lost. For example, xp 1300
        // with goal 1234 adds 1234 to hallOFWealth, and the next goal becomes 2207.
        if(Globals.xp >=Globals.xpGoal)
        {
            Globals.hallOFWealth += Globals.xpGoal;
            Globals.showAdd = true;
            Globals.xp = 0;
            Globals.xpGoal += 973;
        }
    }


    /// <summary>
    /// Every counter is hidden first, so only the one named by whatToUpdate is left visible. An
    /// unrecognised name leaves all of them hidden.
    /// </summary>
    public void updateCoinsAndOres(string whatToUpdate)
    {
        coinIm.SetActive(false);
        ironIm.SetActive(false);
        ironIm.SetActive(false);
        copperIm.SetActive(false);
        silverIm.SetActive(false);
        goldIm.SetActive(false);
        switch (whatToUpdate)
        {
            case "GoldCoin":
                coinIm.SetActive(true);
                coinTxt.text = Globals.coins.ToString();
                break;
            case "Iron":
                ironIm.SetActive(true);
                ironTxt.text = Globals.iron.ToString();
                break;
            case "Copper":
                copperIm.SetActive(true);
                copperTxt.text = Globals.coper.ToString();
                break;
            case "Silver":
                silverIm.SetActive(true);
                silverTxt.text = Globals.silver.ToString();
                break;
            case "Gold":
                goldIm.SetActive(true);
                goldTxt.text = Globals.gold.ToString();
                break;
        }
    }

    public void UpdatePickAndLunch()
    {
        picksTxt.text = Globals.pick.ToString();
        lunchesTxt.text = Globals.food.ToString();
    }
    public void UpdateLogo()
    {
      LogoIm.sprite = GLogo;
    }

    /// <summary>
    /// xp and xpGoal are reset on every Start, overwriting any earlier values. The first bar
    /// refresh comes 12 seconds later.
    /// </summary>
    void Start () {
        LogoIm.sprite = GPLogo;
        InvokeRepeating("updateBars", 12, 1);
        Globals.xpGoal = 1234;
        Globals.xp = 0;
    }

    void Update () {
		
	}
}
