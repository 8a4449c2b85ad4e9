/*
 * Fills a summary panel from Globals when DataUpDate is called: the score, the coin count, the
 * four ore counts, and seven images whose visibility follows G1Bool to G7Bool. Nothing updates on
 * its own, so callers must call DataUpDate after these values change.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class EndGamePanel : MonoBehaviour
{
    public TextMeshProUGUI scoreTxt;
    public GameObject G1Im;
    public GameObject G2Im;
    public GameObject G3Im;
    public GameObject G4Im;
    public GameObject G5Im;
    public GameObject G6Im;
    public GameObject G7Im;
    public TextMeshProUGUI coinsTxt;
    public TextMeshProUGUI ironTxt;
    public TextMeshProUGUI copperTxt;
    public TextMeshProUGUI silverTxt;
    public TextMeshProUGUI goltTxt;

    // Start is called before the first frame update
    void Start()
    {
        
    }


    public void DataUpDate()
    {
        scoreTxt.text = "Score : " + Globals.Gamescore;
        coinsTxt.text = Globals.coins.ToString();
        ironTxt.text = Globals.iron.ToString();
        copperTxt.text = Globals.coper.ToString();
        silverTxt.text = Globals.silver.ToString();
        goltTxt.text = Globals.gold.ToString();

        // Each image simply mirrors its flag, so a flag cleared since the last call hides its
        // image again.
        G1Im.SetActive(Globals.G1Bool);
        G2Im.SetActive(Globals.G2Bool);
        G3Im.SetActive(Globals.G3Bool);
        G4Im.SetActive(Globals.G4Bool);
        G5Im.SetActive(Globals.G5Bool);
        G6Im.SetActive(Globals.G6Bool);
        G7Im.SetActive(Globals.G7Bool);
    }
}
