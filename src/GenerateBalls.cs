/*
 * Drives ball spawning and the paid start of rounds. buyNewLevel and replayLevel charge coins plus
 * a pick or a lunchbox, set the timer to 124 and call DesignLevel.DesLvl, which starts
 * NewLevelStart here. NewLevelStart clears the board, works out the ball types and ball budget,
 * then drops wood boxes and balls from GenPoint objects over time, reusing pooled balls. Once that
 * wave ends, AddBalls tops up every five seconds while playing and also releases hourglasses.
 * Update turns a StartNewGame request into either the map or a replay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GenerateBalls : MonoBehaviour
{
    public GameObject[] InstArray;
    public string[] BallNames;
    public GameObject[] GenPositions;
    /// <summary>
    /// Set by NewGameFuction and consumed in the next Update, so each request runs once on the main
    /// loop.
    /// </summary>
    public bool StartNewGame;

    public List<GameObject> ballPool = new List<GameObject>();

    public GameObject mainUp;
    public GameObject XChan;
    public GameObject freeGoodies;
    /// <summary>
    /// Counts paid replays and drives moreBalls; buyNewLevel zeroes both.
    /// </summary>
    public int reapet;

    public int moreBalls;

    public GameObject instPnl;

    /// <summary>
    /// Ball budget for the current level, also used as the top-up cap in PlusBalls.
    /// </summary>
    public int NOB;
    /// <summary>
    /// Exclusive upper bound for the ball prefab index in the first wave.
    /// </summary>
    public int maxIndex;
    int ballCurrentIndex;
    GameObject newBall;
    int i;
    int k;
    public float seconds;
    public GameObject woodBox;
    GameObject newWoodBox;


    GameObject[] grousCount;

    GameObject aBall;

    public int hourGlassNum;
    public GameObject hGlass;
    GameObject newHG;

    

    void Start()
    {
        // AddBalls first runs 12 seconds after start and then every 5 seconds.
        InvokeRepeating("AddBalls", 12, 5f);
    }

    public void NewGameFuction()
    {
        StartNewGame = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (StartNewGame)
        {
            StartNewGame = false;
            if (Globals.hasCompletedLevel == true)
            {
                GetComponent<MapManagment>().showMap();
            }
            else
            {
                replayLevel();
            }
        }
    }

    public void buyNewLevel()
    {
        reapet = 0;
        moreBalls = 0;
        // A new level costs ceil(12 + 3.4 * level) coins, so at level 10 it costs 46. A pick is
        // spent first, and a lunchbox is spent only when no pick is left.
        if (Globals.pick > 0 && (Globals.coins >= System.Math.Ceiling(12 + 3.4 * Globals.level)))
        {
            GetComponent<DesignLevel>().ResetLevel();

            Globals.pick--;
            Globals.coins -= (int)System.Math.Ceiling(12 + 3.4 * Globals.level);
            Globals.hasCompletedLevel = false;
            // Setting levelDesign to -1 makes DesLvl choose a fresh layout; the price above uses
            // the level before the increment.
            Globals.levelDesign = -1;
            Globals.level++;
           
            mainUp.GetComponent<MainPanel>().UpdatePickAndLunch();
            GetComponent<Globals>().SetNewGoals();
            GetComponent<DesignLevel>().DesLvl();
            Globals.isPlaying = true;


            Globals.GameTime = 124;
        }
        else if (Globals.food > 0 && (Globals.coins >= System.Math.Ceiling(12 + 3.4 * Globals.level)))
        {
            GetComponent<DesignLevel>().ResetLevel();

            // Spending a lunchbox adds four picks, and none of them is used for this level.
            Globals.food--;
            Globals.pick += 4;
            Globals.coins -= (int)System.Math.Ceiling(12 + 3.4 * Globals.level);
            Globals.hasCompletedLevel = false;
            Globals.levelDesign = -1;
            Globals.level++;
           
            mainUp.GetComponent<MainPanel>().UpdatePickAndLunch();
            GetComponent<Globals>().SetNewGoals();
            GetComponent<DesignLevel>().DesLvl();
            Globals.isPlaying = true;


            Globals.GameTime = 124;
            GameObject.Find("Main Camera").GetComponent<CameraMove>().GetCoordinates();
        }
        else if ((Globals.coins < System.Math.Ceiling(12 + 3.4 * Globals.level)) && Globals.iron <= 0 && Globals.coper <= 0 && Globals.silver <= 0 && Globals.gold <= 0)
        {
            Globals.coins += 123;
            freeGoodies.SetActive(true);
        }
        else
        {
            XChan.SetActive(true);
            instPnl.SetActive(true);
            instPnl.GetComponent<ShowInstructions>().updateText("sell your ore to get more coins. buy picks and launchboxes.");
        }
    }
    public void replayLevel()
    {
        // A replay costs ceil(12 + 1.2 * level); level 20 costs 36.
        if (Globals.pick > 0 && (Globals.coins >= System.Math.Ceiling(12 + 1.2 * Globals.level)))
        {
            // levelDesign is left as it is, so DesLvl reapplies the stored layout for the replay.
            Globals.coins -= (int)System.Math.Ceiling(12 + 1.2 * Globals.level);
            Globals.pick--;
           
            mainUp.GetComponent<MainPanel>().UpdatePickAndLunch();
            Globals.isPlaying = true;
            Globals.GameTime = 124;
            instPnl.SetActive(true);
            instPnl.GetComponent<ShowInstructions>().newRoundInstructions();

            GetComponent<DesignLevel>().DesLvl();

            // moreBalls grows in steps with the replay count: replay 1 gives 0, replays 2 to 3
            // give 1, 4 to 6 give 2, and so on up to 5 for replays 16 to 21. Past 21 the last
            // value is kept.
            reapet++;
            if (reapet <= 1)
            {
                moreBalls = 0;
            }
            else if (reapet <= 3)
            {
                moreBalls = 1;
            }
            else if (reapet <= 6)
            {
                moreBalls = 2;
            }
            else if (reapet <= 10)
            {
                moreBalls = 3;
            }
            else if (reapet <= 15)
            {
                moreBalls = 4;
            }
            else if (reapet <= 21)
            {
                moreBalls = 5;
            }
            // This check uses the maxIndex from the last level start. If adding the extra types
            // would pass the prefab count, both counters restart.
            if (moreBalls + maxIndex > InstArray.Length) //change sizes if more balls gens are avabile
            {
                moreBalls = 0;
                reapet = 0;
            }
            GameObject.Find("Main Camera").GetComponent<CameraMove>().GetCoordinates();

        }
        else if (Globals.food > 0 && (Globals.coins >= System.Math.Ceiling(12 + 1.2 * Globals.level)))
        {
            Globals.coins -= (int)System.Math.Ceiling(12 + 1.2 * Globals.level);
            Globals.food--;
            Globals.pick += 4;

            mainUp.GetComponent<MainPanel>().UpdatePickAndLunch();
            Globals.isPlaying = true;
            Globals.GameTime = 124;
            instPnl.SetActive(true);
            instPnl.GetComponent<ShowInstructions>().newRoundInstructions();

            GetComponent<DesignLevel>().DesLvl();

            reapet++;
            if (reapet <= 1)
            {
                moreBalls = 0;
            }
            else if (reapet <= 3)
            {
                moreBalls = 1;
            }
            else if (reapet <= 6)
            {
                moreBalls = 2;
            }
            else if (reapet <= 10)
            {
                moreBalls = 3;
            }
            else if (reapet <= 15)
            {
                moreBalls = 4;
            }
            else if (reapet <= 21)
            {
                moreBalls = 5;
            }
            if (moreBalls + maxIndex > InstArray.Length) //change sizes if more balls gens are avabile
            {
                moreBalls = 0;
                reapet = 0;
            }
            GameObject.Find("Main Camera").GetComponent<CameraMove>().GetCoordinates();

        }
        else if ((Globals.coins < System.Math.Ceiling(12 + 1.2 * Globals.level)) && Globals.iron <= 0 && Globals.coper <= 0 && Globals.silver <= 0 && Globals.gold <= 0)
        {
            Globals.coins += 123;
            freeGoodies.SetActive(true);
        }
        else
        {
            XChan.SetActive(true);
        }
    }

    GameObject[] balls;
    GameObject[] collectibles;
    GameObject[] obsticls;
    public IEnumerator NewLevelStart()//when a new level is started
    {
        // Each level start adds 123 to hallOFWealth, including replays.
        Globals.hallOFWealth += 123;
        ClearEvrything();
        grousCount = GameObject.FindGameObjectsWithTag("GenGroup");
        // The division is an integer division, so the result is already floored; level 30 gives 3.
        int instlvl = (int)Mathf.Floor(Globals.level / 8); //	Returns the largest integer smaller than or equal to f.
        // Levels up to 23 use three ball types, and levels 24 to 71 use instlvl types (3 to 8).
        if (instlvl <=2)
        {
            maxIndex = 3;
        }
        else if (instlvl <= 8)
        {
            maxIndex = instlvl;
        }
        else
        {
            // Above 8, each pass subtracts 9 and counts the passes until instlvl is 2 or less, and
            // the count wraps to 0 after 5. Level 96 gives instlvl 12, which takes two passes, so
            // maxIndex is 5.
            int minusInd = 0;
            while (instlvl > 2)
            {
                minusInd++;
                instlvl = instlvl - 9;
                if (minusInd > 5)
                    minusInd = 0;
            }
            maxIndex = 3 + minusInd;
        }
        // Replay extras are added on top; three types with moreBalls 2 give five types.
        maxIndex += moreBalls;

        // The budget is (base + level) times the number of active GenGroup objects; level 15 with
        // two groups gives (100 + 15) * 2 = 230.
        if (Globals.level <= 11)
        {
            NOB = (50 + Globals.level) * grousCount.Length;
        }
        else if(Globals.level <= 22)
        {
            NOB = (100 + Globals.level) * grousCount.Length;
        }
        else if (Globals.level <= 33)
        {
            NOB = (150 + Globals.level) * grousCount.Length;
        }
        else if (Globals.level <= 44)
        {
            NOB = (200 + Globals.level) * grousCount.Length;
        }
        else if (Globals.level <= 55)
        {
            NOB = (250 + Globals.level) * grousCount.Length;
        }
        else if (Globals.level <= 66)
        {
            NOB = (300 + Globals.level) * grousCount.Length;
        }
        else
        {
            NOB = (400 + Globals.level) * grousCount.Length;
        }


        GenPositions = GameObject.FindGameObjectsWithTag("GenPoint");
        // i advances once per outer pass and once per ball, so each pass uses one unit for the
        // wood box and one per GenPoint. With 3 points a pass uses 4, so NOB 230 takes about 58
        // passes.
        for (int i = 0; i <= NOB; i++)
        {
            yield return new WaitForSeconds(seconds);

            // Wood boxes always spawn at the first GenPoint, and hits is floor(i / 12), so later
            // boxes need more hits; i = 48 gives 4.
            newWoodBox = Instantiate(woodBox, GenPositions[0].gameObject.transform.position, GenPositions[0].gameObject.transform.rotation);
            newWoodBox.GetComponent<Obst>().hits = (int)Mathf.Floor(i / 12);
            newWoodBox.gameObject.name = "WoodBox";



            for (int k = 0; k < GenPositions.Length; k++)
            {
                yield return new WaitForSeconds(seconds);
                // The upper bound is exclusive, so maxIndex 3 picks prefab 0, 1 or 2.
                ballCurrentIndex = Random.Range(0, maxIndex);
                newBall = GetBallFromPool(ballCurrentIndex, GenPositions[k].gameObject.transform.position);
                newBall.SetActive(true);
                i++;
            }
        }
        if (moreBalls + maxIndex >= InstArray.Length) //change sizes if more balls gens are avabile
        {
            moreBalls = 0;
        }
        // Only after the first wave finishes can AddBalls start top-up waves.
        addDropBall = true;
    }

    /// <summary>
    /// Returns an inactive pooled ball whose name matches the type and whose z equals the target z,
    /// so a pooled ball is reused at spawn points sharing that z. Otherwise it instantiates a new
    /// ball, names it for later matching and adds it to the pool. Destroyed entries compare equal
    /// to null and are skipped. The caller activates the result.
    /// </summary>
    GameObject GetBallFromPool(int ballInd, Vector3 inPosition)
    {
        GameObject retOb = null;
        for (int i = 0; i < ballPool.Count; i++)
        {
            if ((ballPool[i] != null) && (ballPool[i].name == BallNames[ballInd]))
            {
                if (ballPool[i].activeInHierarchy)
                {
                }
                else
                {
                    if (ballPool[i].transform.position.z == inPosition.z)
                    {
                        retOb = ballPool[i];
                        break;
                    }
                }
            }
        }
        if (retOb == null)
        {
            aBall = Instantiate(InstArray[ballInd]);
            aBall.name = BallNames[ballInd];
            ballPool.Add(aBall);
            aBall.transform.position = inPosition;
            return aBall;
        }
        else
        {
            retOb.transform.position = inPosition;
            return retOb;
        }
    }


    bool addDropBall;
    void AddBalls()
    {
        if (Globals.isPlaying && addDropBall)
        {
            StartCoroutine(PlusBalls());
        }
        // One hourglass is released per tick, whether or not a round is playing, until
        // hourGlassNum reaches zero. It spawns at the first GenPosition, so a level start must
        // have filled that array.
        if (hourGlassNum > 0)
        {
            hourGlassNum--;
            newHG = Instantiate(hGlass, GenPositions[0].gameObject.transform.position, hGlass.transform.rotation);
            newHG.name = "HourGlass";
        }
    }

    IEnumerator PlusBalls()
    {
        // The cap is checked once before the wave, so a wave that starts just under NOB + level
        // still spawns one ball per GenPoint.
        if (GameObject.FindGameObjectsWithTag("Ball").Length < NOB + Globals.level)
        {
            for (int k = 0; k < GenPositions.Length; k++)
            {
                yield return new WaitForSeconds(seconds*2);
                // Top-up waves draw from maxIndex + moreBalls types.
                ballCurrentIndex = Random.Range(0, maxIndex+moreBalls);
                newBall = GetBallFromPool(ballCurrentIndex, GenPositions[k].gameObject.transform.position);
                newBall.SetActive(true);

                // With Globals.HQ set, top-up balls are allowed to rotate.
                if (Globals.HQ)
                {
                    newBall.GetComponent<Rigidbody>().freezeRotation = false;
                }
            }
        }
    }


    /// <summary>
    /// Obstacles and collectibles are destroyed, while balls are only deactivated so the pool can
    /// reuse them. The selection list is cleared so that no removed ball stays selected.
    /// </summary>
    public void ClearEvrything()
    {
        obsticls = GameObject.FindGameObjectsWithTag("Obstacle");

        foreach (GameObject gO in obsticls)
        {

            Destroy(gO.gameObject);
        }

        collectibles = GameObject.FindGameObjectsWithTag("Collectible");
        foreach (GameObject GamePiece in collectibles)
        {

            Destroy(GamePiece.gameObject);
        }

        balls = GameObject.FindGameObjectsWithTag("Ball");
        foreach (GameObject b in balls)
        {
            b.gameObject.SetActive(false);
        }

        gameObject.GetComponent<SelectBalls>().selectedBalls.Clear();

    }
}
