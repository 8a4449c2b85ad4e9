/*
 * Grants a reward when the crate is clicked. If an ad is ready, a rewarded video plays and
 * hanldleAdRes pays out when it ends. Otherwise 24 + 5 * level coins and one pick are paid at
 * once. Both paths show the reward text through TypeWritter, activate the restart object and hide
 * the crate.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class GetFreeCoinsAndSupplies : MonoBehaviour
{

    public GameObject restart;

    public GameObject instPnl;
    public GameObject instText;

    public void clickCrate()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show("rewardedVideo", new ShowOptions() { resultCallback = hanldleAdRes });
        }
        else
        {
            // At level 6 this gives 24 + 30 = 54 coins.
            Globals.coins += 24 + Globals.level * 5;
            Globals.pick++;
            instPnl.SetActive(true);
            instText.GetComponent<TypeWritter>().TypeText = "You get " + (24 + Globals.level * 5).ToString() + " coins. And 1 pick";
            instText.GetComponent<TypeWritter>().UpdateText = true;
            restart.SetActive(true);
            this.gameObject.SetActive(false);
        }
    }

    void hanldleAdRes(ShowResult adRes)
    {
        // Every ad result pays 5 * level coins and one pick, so level 6 gives 30 coins; the larger
        // bundle needs ShowResult.Finished.
        Globals.coins += Globals.level * 5;
        Globals.pick++;
        string adResText = "You get " + (Globals.level * 5).ToString() + " coins, 1 pick";
        if (adRes == ShowResult.Finished)
        {
            // A finished ad adds 3 food and one unit for the highest G flag that is set, checked
            // from G7 down to G4. If none of those is set, no extra unit is added.
            Globals.food += 3;
            adResText = adResText + ", 1 large lunchbox";
            if (Globals.G7Bool == true)
            {
                Globals.G7Int++;
                adResText = adResText + " and 1 gold bar";
            }
            else if (Globals.G6Bool == true)
            {
                Globals.G6Int++;
                adResText = adResText + " and 1 silver bar";
            }
            else if (Globals.G5Bool == true)
            {
                Globals.G5Int++;
                adResText = adResText + " and 1 copper bar";
            }
            else if (Globals.G4Bool == true)
            {
                Globals.G4Int++;
                adResText = adResText + " and 1 iron mineral";
            }
        }
        adResText = adResText + ".";
        instPnl.SetActive(true);
        instText.GetComponent<TypeWritter>().TypeText = adResText;
        instText.GetComponent<TypeWritter>().UpdateText = true;
        restart.SetActive(true);
        this.gameObject.SetActive(false);
    }


    public GetFreeCoinsAndSupplies()
    {

    }
}
