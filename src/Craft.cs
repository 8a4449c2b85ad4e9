/*
 * Runs a trading panel where ore counts held in Globals are sold for coins, and coins buy picks
 * and lunchboxes. A repeating check, and a direct call after each sale or purchase, shows or hides
 * each button and its label from the current stock and coin balance, and refreshes the coin texts.
 * Purchases also ask MainPanel to refresh its pick and lunchbox display, so mainPnl must carry
 * that component. The coin thresholds in checkActives equal the prices charged by the Buy methods,
 * so an item is visible only when its price can be paid.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Craft : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        // Tops the coins up to 123 when this component starts, so a new player can enter a mine;
        // coins already above that are kept.
        if (Globals.coins < 123)
        {
            Globals.coins = 123;
        }
        // checkActives first runs one second after start and then every two seconds.
        InvokeRepeating("checkActives", 1f, 2f);
    }

    public GameObject selPanel;
    public GameObject buyPanel;

    public GameObject ironBtn;
    public GameObject copperBtn;
    public GameObject silverBtn;
    public GameObject goldBtn;

    public GameObject ironTxt;
    public GameObject copperTxt;
    public GameObject silverTxt;
    public GameObject goldTxt;

    public GameObject coins1Txt;

    public GameObject pickBtn;
    public GameObject lB1Btn;
    public GameObject lB2Btn;
    public GameObject lB3Btn;

    public GameObject pickTxt;
    public GameObject lB1Txt;
    public GameObject lB2Txt;
    public GameObject lB3Txt;

    public GameObject coins2Txt;

    public GameObject mainPnl;
    public GameObject mainCam;

    public GameObject startPanel;

    /// <summary>
    /// The start panel is brought back only while the main camera object is active in the
    /// hierarchy; this panel's own object is deactivated in either case.
    /// </summary>
    public void clickToClose()
    {
        if (mainCam.activeInHierarchy)
        {
            startPanel.SetActive(true);
        }
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// Both panels' visibility is set first, and only the panels that end up active are filled in,
    /// because activeInHierarchy is read after those SetActive calls; an inactive parent also makes
    /// a panel read as inactive.
    /// </summary>
    void checkActives()
    {
        if ((Globals.iron > 0) || (Globals.coper > 0) || (Globals.silver > 0) || (Globals.gold > 0))
        {
            selPanel.SetActive(true);
        }
        else
            selPanel.SetActive(false);
        // The buy panel needs more than one coin, while the cheapest item costs 5, so with 2 to 4
        // coins the panel shows with every item hidden.
        if (Globals.coins > 1)
        {
            buyPanel.SetActive(true);
        }
        else
            buyPanel.SetActive(false);
        if(buyPanel.activeInHierarchy)
        {
            // Each threshold equals the matching Buy price: pick 5, first lunchbox 11, second 25,
            // third 36. With 30 coins, for example, the pick and the first two lunchboxes show and
            // the third is hidden.
            if (Globals.coins >= 5)
            {
                pickBtn.SetActive(true);
                pickTxt.SetActive(true);
            }
            else
            {
                pickBtn.SetActive(false);
                pickTxt.SetActive(false);
            }
            if (Globals.coins >= 11)
            {
                lB1Btn.SetActive(true);
                lB1Txt.SetActive(true);
            }
            else
            {
                lB1Btn.SetActive(false);
                lB1Txt.SetActive(false);
            }
            if (Globals.coins >= 25)
            {
                lB2Btn.SetActive(true);
                lB2Txt.SetActive(true);
            }
            else
            {
                lB2Btn.SetActive(false);
                lB2Txt.SetActive(false);
            }
            if (Globals.coins >= 36)
            {
                lB3Btn.SetActive(true);
                lB3Txt.SetActive(true);
            }
            else
            {
                lB3Btn.SetActive(false);
                lB3Txt.SetActive(false);
            }
            coins2Txt.GetComponent<TextMeshProUGUI>().text = Globals.coins.ToString();
        }
    // An ore button and its count label appear only for a positive stock, so selling through the
    // panel needs at least one unit.
    if(selPanel.activeInHierarchy)
        {
            if (Globals.iron > 0)
            {
                ironBtn.SetActive(true);
                ironTxt.SetActive(true);
                ironTxt.GetComponent<TextMeshProUGUI>().text = Globals.iron.ToString();
            }
            else
            {
                ironBtn.SetActive(false);
                ironTxt.SetActive(false);
            }
            if (Globals.coper > 0)
            {
                copperBtn.SetActive(true);
                copperTxt.SetActive(true);
                copperTxt.GetComponent<TextMeshProUGUI>().text = Globals.coper.ToString();
            }
            else
            {
                copperBtn.SetActive(false);
                copperTxt.SetActive(false);
            }
            if (Globals.silver > 0)
            {
                silverBtn.SetActive(true);
                silverTxt.SetActive(true);
                silverTxt.GetComponent<TextMeshProUGUI>().text = Globals.silver.ToString();
            }
            else
            {
                silverBtn.SetActive(false);
                silverTxt.SetActive(false);
            }
            if (Globals.gold > 0)
            {
                goldBtn.SetActive(true);
                goldTxt.SetActive(true);
                goldTxt.GetComponent<TextMeshProUGUI>().text = Globals.gold.ToString();
            }
            else
            {
                goldBtn.SetActive(false);
                goldTxt.SetActive(false);
            }
            coins1Txt.GetComponent<TextMeshProUGUI>().text = Globals.coins.ToString();
        }
    }

    /// <summary>
    /// Each sale removes one unit and adds its price: iron 4, copper 10, silver 21, gold 39. The
    /// immediate checkActives hides the button once the last unit is gone, instead of waiting up to
    /// two seconds.
    /// </summary>
    public void SellIron()
    {
        Globals.iron--;
        Globals.coins += 4;
        checkActives();
    }
    public void SellCoper()
    {
        Globals.coper--;
        Globals.coins += 10;
        checkActives();
    }
    public void SellSilver()
    {
        Globals.silver--;
        Globals.coins += 21;
        checkActives();
    }
    public void SellGold()
    {
        Globals.gold--;
        Globals.coins += 39;
        checkActives();
    }
    /// <summary>
    /// The balance is not checked here; the button is only shown by checkActives while coins are at
    /// least the price.
    /// </summary>
    public void BuyPick()
    {
        Globals.pick++;
        Globals.coins -= 5;
        checkActives();
        mainPnl.GetComponent<MainPanel>().UpdatePickAndLunch();
    }
    /// <summary>
    /// The three lunchboxes add 1, 2 and 3 food for 11, 25 and 36 coins.
    /// </summary>
    public void BuyLunchBox1()
    {
        Globals.food++;
        Globals.coins -= 11;
        checkActives();
        mainPnl.GetComponent<MainPanel>().UpdatePickAndLunch();
    }
    public void BuyLunchBox2()
    {
        Globals.food += 2;
        Globals.coins -= 25;
        checkActives();
        mainPnl.GetComponent<MainPanel>().UpdatePickAndLunch();
    }
    public void BuyLunchBox3()
    {
        Globals.food += 3;
        Globals.coins -= 36;
        checkActives();
        mainPnl.GetComponent<MainPanel>().UpdatePickAndLunch();
    }
}
