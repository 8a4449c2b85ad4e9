/*
 * Drives one level sign on the map: its label, its material, its button colour and what a tap on
 * the button does. Start finds the Player object and starts two polls after 3 seconds: button
 * colour every 2 seconds and material every 9 seconds. A tap acts only while no game is running
 * and the map camera is present. It then enters the level through the Player's GenerateBalls, or
 * opens the exchange panel via showXChange when coins, or both picks and lunches, run short.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class MapSign : MonoBehaviour {

    public int coinsToBuy;
    public int LevelNumber;
    public TextMeshProUGUI levelTxt;
    public bool isActiveTargetForPlayer;

    public Button enterLevel;
    public Canvas plate;

    GameObject playerOb;
    bool firstAppearenceOftheMap;
    public Material doneMat;
    public Material activeMat;

    public Color32 canBuyColor = new Color32();
    public Color32 canNotBuyColor = new Color32();
    public Color32 hasPlayedLevelColor = new Color32();
    public Color32 invisableColor = new Color32();

    bool updatedLbl;
 

    public void clickToEnter()
    {
       

        // GameObject.Find does not return inactive objects, so taps are ignored while the map
        // camera is switched off.
        if (!Globals.isPlaying && GameObject.Find("MapCamera") != null)
        {
            
            if (Globals.coins >= coinsToBuy )
            {
              // One pick or one lunch is enough; the exchange panel opens only when both are zero.
              if (Globals.pick >0 || Globals.food >0)
                {
                    playerOb.GetComponent<MapManagment>().hideMap();

                    isActiveTargetForPlayer = false;
                    // If the current level has been completed a new one is bought; otherwise the
                    // same level is replayed.
                    if (Globals.hasCompletedLevel)
                    {
                        playerOb.GetComponent<GenerateBalls>().buyNewLevel();
                    }
                    else
                    {
                        playerOb.GetComponent<GenerateBalls>().replayLevel();
                    }
                }
                else
                {
                    GameObject.Find("Player").GetComponent<MapManagment>().showXChange();
                }
            }
            else
            {
                GameObject.Find("Player").GetComponent<MapManagment>().showXChange();
            }

          

          

            
        }
    }
    void Start()
    {
        playerOb = GameObject.Find("Player");
        InvokeRepeating("checkIfIHaveTheCoins", 3, 2);
        InvokeRepeating("checkIfIHavePlayedTheLevel", 3, 9);
        firstAppearenceOftheMap = true;
      
      

    }

    void checkIfIHavePlayedTheLevel()
    {
        if (isActiveTargetForPlayer)
        {
            GetComponent<MeshRenderer>().material = activeMat;
        }
        else
        {
            GetComponent<MeshRenderer>().material = doneMat;
        }
    }
    void checkIfIHaveTheCoins()
    {
        if (!isActiveTargetForPlayer)
        {
            // Signs older than the last two spots get an invisible button and a disabled
            // raycaster, so they can no longer be tapped. With 5 spots, levels 1 to 3 are hidden
            // this way, while an inactive level 4 shows the played colour.
            if (LevelNumber < Globals.mapsPositions.Count - 1)
            {

                enterLevel.GetComponent<Image>().color = invisableColor;
                plate.GetComponentInChildren<GraphicRaycaster>().enabled = false;

            }
            else
            {
                enterLevel.GetComponent<Image>().color = hasPlayedLevelColor;

            }
           
        }
        else if (coinsToBuy <= Globals.coins)
        {
            // Only the active sign compares its price with the current coins.
            enterLevel.GetComponent<Image>().color = canBuyColor;

        }
        else
        {
            enterLevel.GetComponent<Image>().color = canNotBuyColor;

        }
    }

    void Update()
    {
        if (!updatedLbl)
        {
            // LevelNumber is assigned by MapManagment after Instantiate, so it can still be 0 on
            // the first frames; the label waits until it is positive and is then written once.
            if (LevelNumber > 0)
            {
                levelTxt.text = LevelNumber.ToString();
                updatedLbl = true;
            }
        }
    }
}
