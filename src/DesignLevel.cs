/*
 * Chooses and shows a level layout. ResetLevel hides every active object tagged Wall, WallHolder
 * or GenGroup. DesLvl then settles on a layout number in Globals.levelDesign, and SetLevels
 * activates the holders, walls and generation points of each matching setsForStarting entry. After
 * that the camera recomputes its limits and GenerateBalls starts its level coroutine. A
 * levelDesign of -1 means a new layout must be chosen; any other value is reused, so a replay
 * keeps the same layout.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class setsForStarting
{
    public int levelNum;
    public List<GameObject> GenPoints = new List<GameObject>();
    public List<Vector3> holdersScale = new List<Vector3>();
    public List<GameObject> holders = new List<GameObject>();
    public List<GameObject> walls = new List<GameObject>();
}

public class DesignLevel : MonoBehaviour
{
    public CameraMove mainCam;
    public List<setsForStarting> setLvl = new List<setsForStarting>();

    // Start is called before the first frame update
    void Start()
    {
        ResetLevel();
    }

    GameObject[] resetWalls;
    GameObject[] resetWallHorders;
    GameObject[] resetGenGroups;


    public void ResetLevel()
    {
        // FindGameObjectsWithTag returns only active objects, so the arrays are rebuilt on each
        // call and already hidden pieces are not revisited.
        resetWalls = GameObject.FindGameObjectsWithTag("Wall");
        for (int i = 0; i < resetWalls.Length; i++)
        {
            resetWalls[i].SetActive(false);
        }

        resetWallHorders = GameObject.FindGameObjectsWithTag("WallHolder");
        for (int i = 0; i < resetWallHorders.Length; i++)
        {
            resetWallHorders[i].SetActive(false);
        }

        resetGenGroups = GameObject.FindGameObjectsWithTag("GenGroup");
        for (int i = 0; i < resetGenGroups.Length; i++)
        {
            resetGenGroups[i].SetActive(false);
        }
    }
    
   int max;
    public void DesLvl()
    {
        ResetLevel();
        if (Globals.levelDesign != -1)
        {
            SetLevels(Globals.levelDesign);
        }
        else
        {
            // Levels below 13 use the layout with the same number.
            if (Globals.level < 13)
            {
                Globals.levelDesign = Globals.level;
            }
            else if (Globals.level < setLvl.Count - 13)
            {
                // Random.Range with int arguments excludes the upper bound, so level 20 picks a
                // layout from 8 to 31.
                Globals.levelDesign = Random.Range(Globals.level - 12, Globals.level + 12);
            }
            else if (Globals.level <= setLvl.Count) //setLvl.Count -13<= Globals.level <= setLvl.Count
            {

                // Near the end of the list the window only reaches backwards; with 40 entries,
                // level 30 picks from 18 to 29.
                Globals.levelDesign = Random.Range(Globals.level - 12, Globals.level);
            }
            else
            {
                // Beyond the list, the level is wrapped by subtracting the entry count until it is
                // at most that count. With 40 entries, level 95 becomes 15 and then follows the
                // same three ranges.
                int pDesign = Globals.level;
                while (pDesign > setLvl.Count)
                {
                    pDesign -= setLvl.Count;
                }
                if (pDesign < 13)
                {
                    Globals.levelDesign = pDesign;
                }
                else if (pDesign < setLvl.Count - 13)
                {
                    Globals.levelDesign = Random.Range(pDesign - 12, pDesign + 12);
                }
                else if (pDesign <= setLvl.Count)
                {
                    Globals.levelDesign = Random.Range(pDesign - 12, pDesign);
                }
            }

            SetLevels(Globals.levelDesign);
        }
        // The coroutine runs on GenerateBalls taken from this same GameObject, so both components
        // must sit together.
        StartCoroutine(GetComponent<GenerateBalls>().NewLevelStart());

    }

    void SetLevels(int indexArr)
    {
        for(int i = 0; i < setLvl.Count; i++)
        {
            // Every entry with a matching levelNum is applied. Duplicates therefore stack, and a
            // number with no entry leaves everything hidden.
            if(setLvl[i].levelNum == indexArr)
            {
                for (int h = 0; h < setLvl[i].holders.Count; h++)
                {
                    setLvl[i].holders[h].SetActive(true);
                    setLvl[i].holders[h].transform.localScale = setLvl[i].holdersScale[h];
                }
                for (int w = 0; w < setLvl[i].walls.Count; w++)
                {
                    setLvl[i].walls[w].SetActive(true);
                }
                for (int g = 0; g < setLvl[i].GenPoints.Count; g++)
                {
                    setLvl[i].GenPoints[g].SetActive(true);
                }
            }
        }
        mainCam.findLimits();
    }
}
