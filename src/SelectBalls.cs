/*
 * Turns touches on balls into groups, clears them and spawns a reward object for longer groups.
 * Update works in one of two modes chosen by oldSelection. The drag mode builds a chain while a
 * touch lasts and settles it when the touch ends. The other mode raycasts on a single layer: when
 * the touched object's name differs from SelectedBall, the current selection becomes the group
 * judged by NewWayGather, and the touched object starts the next selection. Both paths end in
 * ClearGroup, and each reward is spawned at the first ball of its group.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class SelectBalls : MonoBehaviour
{
    bool click;
    public List<GameObject> selectedBalls = new List<GameObject>();
    public List<GameObject> listToBeDeleted = new List<GameObject>();
    float distance;

    GameObject newCoin;
    public GameObject goldCoin;
    GameObject newIron;
    public GameObject iron;
    GameObject newBin;
    public GameObject bin;
    GameObject newCopper;
    public GameObject copper;
    GameObject newSilver;
    public GameObject silver;
    GameObject newGold;
    public GameObject gold;

    bool resetClearBalls;
    public BackgroundColor back;
    /// <summary>
    /// Static, so any class can read the name of the kind currently being selected; Update compares
    /// it with the touched object's name.
    /// </summary>
    public static string SelectedBall;
    /// <summary>
    /// Size of the last group handed to ClearSelected(int, GameObject), recorded before that group
    /// is emptied.
    /// </summary>
    public static int ballsToDelete;
    /// <summary>
    /// Chooses between the drag-chain mode and the tap-to-switch mode in Update.
    /// </summary>
    public bool oldSelection;
    public GameObject selctedObject;
    // Use this for initialization
    void Start()
    {
        // Marks a game as running; Update does nothing while Globals.isPlaying is false.
        Globals.isPlaying = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (Globals.isPlaying)
        {
            if (oldSelection)
            {
                if (Input.touchCount > 0)
                {
                    Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
                    RaycastHit hit;
                    if (Physics.Raycast(ray, out hit, 20))
                    {

                        if (hit.collider != null && hit.collider.gameObject.tag == "Ball")
                        {

                            // A chain can start from any ball that is not already selected.
                            if (selectedBalls.Count == 0)
                            {
                                if (!hit.collider.gameObject.GetComponent<Ball>().selected)
                                {
                                    hit.collider.gameObject.GetComponent<Ball>().selected = true;
                                    selectedBalls.Add(hit.collider.gameObject);
                                }
                            }
                            else
                            {
                                // Unity's object test fails for a destroyed ball, so a chain whose
                                // last member is gone cannot grow.
                                if (selectedBalls[selectedBalls.Count - 1].gameObject)
                                {
                                    distance = Vector3.Distance(selectedBalls[(selectedBalls.Count - 1)].gameObject.transform.position, hit.collider.gameObject.gameObject.transform.position);

                                    // A ball joins only if it lies within 1.3 units of the last
                                    // member and either has that member's name or is named Bin.
                                    // The selected flag stops the same ball from being added
                                    // twice.
                                    if ((selectedBalls[(selectedBalls.Count - 1)].gameObject.name == hit.collider.gameObject.name && distance < 1.3f) || (hit.collider.gameObject.name == "Bin" && distance < 1.3f))
                                    {
                                        if (!hit.collider.gameObject.GetComponent<Ball>().selected)
                                        {
                                            hit.collider.gameObject.GetComponent<Ball>().selected = true;
                                            selectedBalls.Add(hit.collider.gameObject);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // With no touch the chain is settled. If any member was destroyed in the
                    // meantime, the whole chain is released without scoring.
                    resetClearBalls = false;
                    for (int i = 0; i < selectedBalls.Count; i++)
                    {
                        if (selectedBalls[i].gameObject == null)
                        {
                            resetClearBalls = true;
                        }
                    }
                    if (resetClearBalls)
                    {
                        for (int i = 0; i < selectedBalls.Count; i++)
                        {
                            if (selectedBalls[i].gameObject != null)
                            {
                                selectedBalls[i].gameObject.GetComponent<Ball>().selected = false;
                            }
                        }
                        selectedBalls.Clear();
                    }
                    else
                    {
                        // Chain sizes decide the result. Under 3 is released. 3 just clears. 4
                        // spawns a GoldCoin, 5 or 6 Iron, 8 Copper, 9 a Bin, 10 or 11 Silver, and
                        // 12 or more Gold.
                        if (selectedBalls.Count < 3)
                        {
                            foreach (GameObject item in selectedBalls)
                            {
                                item.GetComponent<Ball>().selected = false;
                            }
                            selectedBalls.Clear();
                        }
                        else if (selectedBalls.Count == 3)
                        {
                            
                            back.changeBackColor(3);
                            ClearSelected();
                        }
                        else if (selectedBalls.Count == 4)
                        {
                            back.changeBackColor(4);
                            newCoin = Instantiate(goldCoin, selectedBalls[0].transform.position, selectedBalls[0].transform.rotation);
                            newCoin.name = "GoldCoin";
                            ClearSelected();
                        }
                        else if (selectedBalls.Count <= 6)
                        {
                            back.changeBackColor(selectedBalls.Count);
                            newIron = Instantiate(iron, selectedBalls[0].transform.position, selectedBalls[0].transform.rotation);
                            newIron.name = "Iron";
                            ClearSelected();
                        }
                        else if (selectedBalls.Count == 7)
                        {
                            // A seventh ball that is not a Bin is left out of the cleared group
                            // and flagged duble, so only the first six are cleared.
                            if (selectedBalls[6].name != "Bin")
                            {
                                selectedBalls[6].GetComponent<Ball>().selected = false;
                                selectedBalls[6].GetComponent<Ball>().duble = true;
                                selectedBalls.RemoveAt(6);


                            }
                            back.changeBackColor(7);
                            ClearSelected();
                        }
                        else if (selectedBalls.Count <= 8)
                        {

                            newCopper = Instantiate(copper, selectedBalls[0].transform.position, copper.transform.rotation);
                            newCopper.name = "Copper";
                            ClearSelected();
                        }
                        else if (selectedBalls.Count == 9)
                        {
                            back.changeBackColor(9);
                            newBin = Instantiate(bin, selectedBalls[0].transform.position, bin.transform.rotation);
                            newBin.name = "Bin";
                            ClearSelected();
                        }
                        else if (selectedBalls.Count <= 11)
                        {
                            back.changeBackColor(11);
                            newSilver = Instantiate(silver, selectedBalls[0].transform.position, silver.transform.rotation);
                            newSilver.name = "Silver";
                            ClearSelected();
                        }
                        else
                        {
                            back.changeBackColor(selectedBalls.Count);
                            newGold = Instantiate(gold, selectedBalls[0].transform.position, gold.transform.rotation);
                            newGold.name = "Gold";
                            ClearSelected();

                        }
                    }
                }
            }
            else
            {
                // New taps are ignored while a group is still waiting in listToBeDeleted.
                if (listToBeDeleted.Count == 0)
                {
                    if (Input.touchCount > 0)
                    {
                        Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
                        RaycastHit hit;

                        // The ray reaches only 10 units and hits only physics layer 9.
                        if (Physics.Raycast(ray, out hit, 10, 1 << 9))
                        {
                            // Touching the kind already selected does nothing; touching a new kind
                            // settles the current selection.
                            if (hit.collider.gameObject.name != SelectedBall)
                            {
                                if (selectedBalls.Count > 0)
                                {
                                    SelectedBall = hit.collider.gameObject.name;
                                    listToBeDeleted.AddRange(selectedBalls);
                                    selectedBalls.Clear();
                                    NewWayGather(hit.collider.gameObject);
                                }
                                else
                                {
                                    SelectedBall = hit.collider.gameObject.name;
                                    NewWayGather(hit.collider.gameObject);
                                }


                            }
                        }
                    }
                }
            }
        }
    }

    void ClearSelected()
    {
        ClearGroup(selectedBalls);
    }

    void NewWayGather(GameObject selctedObject)
    {
        // The size is taken before any trimming, so the full count drives both the background
        // colour and the branch taken.
        int numOfCollecetedBalls = listToBeDeleted.Count;
        back.changeBackColor(numOfCollecetedBalls);
        bool checkBin = false;

        for (int i = 0; i < listToBeDeleted.Count; i++)
        {
            if (listToBeDeleted[i].name == "Bin")
            {
                checkBin = true;
                break;
            }
        }
        
        // A bin in the group clears it at once; the length checks below only run for a group without
        // one.
        if (checkBin)
        {
            ClearSelected(numOfCollecetedBalls, selctedObject);
        }

            else if (numOfCollecetedBalls <= 2)
        {
            // Groups of 2 or fewer are released unscored, and the touched object becomes the only
            // selection.
            foreach (GameObject item in listToBeDeleted)
            {
                item.GetComponent<Ball>().selected = false;
            }
            listToBeDeleted.Clear();

            selectedBalls.Add(selctedObject);
            selctedObject.GetComponent<Ball>().selected = true;
        }
        else if (numOfCollecetedBalls == 3)
        {
      
                   
            ClearSelected(numOfCollecetedBalls, selctedObject);
        }
        else if (numOfCollecetedBalls == 7)
        {
            // Same seventh-ball rule as the drag mode: a non-Bin seventh ball is kept back and
            // flagged duble.
            if (listToBeDeleted[6].name != "Bin")
            {
                listToBeDeleted[6].GetComponent<Ball>().selected = false;
                listToBeDeleted[6].GetComponent<Ball>().duble = true;
                listToBeDeleted.RemoveAt(6);
            }
            ClearSelected(numOfCollecetedBalls, selctedObject);
        }
        else if (numOfCollecetedBalls == 12)
        {
            // A group of exactly 12 makes a Bin, and this is checked before any reward threshold.
            newBin = Instantiate(bin, listToBeDeleted[0].transform.position, bin.transform.rotation);
            newBin.name = "Bin";
            ClearSelected(numOfCollecetedBalls, selctedObject);
        }
        else if (Globals.G7Bool && numOfCollecetedBalls >= 30)
        {
            // When a G flag is set, the first matching flag from G7 down decides the reward, and
            // the whole list is cleared. For example, 25 balls with only G3Bool set give a
            // GoldCoin, where the plain thresholds below would give Silver.
            newGold = Instantiate(gold, listToBeDeleted[0].transform.position, gold.transform.rotation);
            newGold.name = "Gold";
            ClearSelected(30, selctedObject);

        }
        else if (Globals.G6Bool && numOfCollecetedBalls >= 22)
        {
            newSilver = Instantiate(silver, listToBeDeleted[0].transform.position, silver.transform.rotation);
            newSilver.name = "Silver";
            ClearSelected(22, selctedObject);

        }
        else if (Globals.G5Bool && numOfCollecetedBalls >= 15)
        {
            newCopper = Instantiate(copper, listToBeDeleted[0].transform.position, copper.transform.rotation);
            newCopper.name = "Copper";
            ClearSelected(15, selctedObject);

        }
        else if (Globals.G4Bool && numOfCollecetedBalls >= 9)
        {

            newIron = Instantiate(iron, listToBeDeleted[0].transform.position, listToBeDeleted[0].transform.rotation);
            newIron.name = "Iron";
            ClearSelected(9, selctedObject);

        }
        else if (Globals.G3Bool && numOfCollecetedBalls >= 4)
        {
            newCoin = Instantiate(goldCoin, listToBeDeleted[0].transform.position, listToBeDeleted[0].transform.rotation);
            newCoin.name = "GoldCoin";
            ClearSelected(4, selctedObject);

        }

        else if (numOfCollecetedBalls >= 30)
        {

            // Plain thresholds apply when no flagged branch matched: 4 to 8 give a GoldCoin, 9 to
            // 14 Iron, 15 to 21 Copper, 22 to 29 Silver, and 30 or more Gold. Sizes 3, 7 and 12
            // are handled above.
            newGold = Instantiate(gold, listToBeDeleted[0].transform.position, gold.transform.rotation);
            newGold.name = "Gold";
            ClearSelected(numOfCollecetedBalls, selctedObject);

        }
        else if (numOfCollecetedBalls >= 22)
        {

            newSilver = Instantiate(silver, listToBeDeleted[0].transform.position, silver.transform.rotation);
            newSilver.name = "Silver";
            ClearSelected(numOfCollecetedBalls, selctedObject);

        }
        else if (numOfCollecetedBalls >= 15)
        {

            newCopper = Instantiate(copper, listToBeDeleted[0].transform.position, copper.transform.rotation);
            newCopper.name = "Copper";
            ClearSelected(numOfCollecetedBalls, selctedObject);

        }
        else if (numOfCollecetedBalls >= 9)
        {

            newIron = Instantiate(iron, listToBeDeleted[0].transform.position, listToBeDeleted[0].transform.rotation);
            newIron.name = "Iron";
            ClearSelected(numOfCollecetedBalls, selctedObject);

        }
        else if (numOfCollecetedBalls >= 4)
        {
            newCoin = Instantiate(goldCoin, listToBeDeleted[0].transform.position, listToBeDeleted[0].transform.rotation);
            newCoin.name = "GoldCoin";
            ClearSelected(numOfCollecetedBalls, selctedObject);

        }
      
    }


    void ClearSelected(int numOfBalls, GameObject newSelectedObject)
    {
        // Records the list's actual length, so after a seventh ball is removed this is 6.
        ballsToDelete = listToBeDeleted.Count;
        ClearGroup(listToBeDeleted);

        // The touched object becomes the first member of the next selection.
        selectedBalls.Add(newSelectedObject);
        newSelectedObject.GetComponent<Ball>().selected = true;

    }

    /// <summary>
    /// Marks every still-active ball of the group for scoring and destruction, empties the group
    /// and plays the clear sound.
    /// </summary>
    void ClearGroup(List<GameObject> group)
    {
        for (int i = 0; i < group.Count; i++)
        {
            // Balls that are already inactive are not flagged but are still dropped when the list
            // is cleared.
            if (group[i].gameObject.activeInHierarchy)
            {
                group[i].GetComponent<Ball>().activeScore = true;
                group[i].GetComponent<Ball>().isToBeDestroy = true;
            }
        }

        group.Clear();
        if (Globals.ActiveSoundFX)
        {
            StartCoroutine("AudioSPlay");
        }
    }


    IEnumerator AudioSPlay()
    {
        // Does nothing if the source is already playing. Otherwise it waits 1.88 seconds, then
        // plays at half the SoundFx volume.
        if (!GetComponent<AudioSource>().isPlaying)
        {

            yield return new WaitForSeconds(1.88F);
            GetComponent<AudioSource>().volume = (float)(Globals.SoundFx * 0.5);
            GetComponent<AudioSource>().Play();


        }

    }
}
