/*
 * Switches between the map view and the main view and lays out a trail of mine signs on the map.
 * Each saved spot in Globals.mapsPositions becomes one MapSign, named and numbered by level, whose
 * coin price rises with its index. When no sign for the next level exists yet, showMap adds one
 * spot, placed by a random step from the last spot within the map limits, and saves. The
 * PlayerSign marker is then pointed at the target sign and set moving. Start begins on the map
 * view.
 */
using System;
using UnityEngine;

public class MapManagment : MonoBehaviour {

    public GameObject mapCam;
    public GameObject mainCam;
    public GameObject bAs;

    public Vector2 mapXLimits;
    public Vector2 mapYLimits;

    public GameObject playerSign;

    public GameObject mineSign;
    GameObject inst;

    public Light mainLight;

    GameObject signExists;

    public void showXChange()
    {
        bAs.SetActive(true);
    }

    private void Start()
    {
        mapCam.SetActive(true);
        mainCam.SetActive(false);
      

    }

    /// <summary>
    /// Shared height for every sign; only x and z come from the saved spots.
    /// </summary>
    private float mapY = -49;

 
   

    /// <summary>
    /// Rebuilds the signs from saved positions; sign i is named and numbered i+1 and costs what
    /// showMap priced it at when the spot was added, ceil(12 + 3.4 * (i+1)) coins.
    /// </summary>
    public void AddOldSpots()
    {
        // Each pass retargets the player marker, so after the loop it heads for the last sign.
        // That last sign is also the only one flagged as the active target.
        for (int i = 0; i < Globals.mapsPositions.Count; i++)
        {
            inst = Instantiate(mineSign, new Vector3(Globals.mapsPositions[i].mapX, mapY, Globals.mapsPositions[i].mapZ), mineSign.transform.rotation);
            inst.name = (i + 1).ToString();
            inst.GetComponent<MapSign>().coinsToBuy = (Int32)Math.Ceiling(12 + (3.4 * (i + 1)));
            inst.GetComponent<MapSign>().LevelNumber = i+1;
            inst.GetComponent<MapSign>().isActiveTargetForPlayer = false;
            if (i+1 == Globals.mapsPositions.Count)
            {
                inst.GetComponent<MapSign>().isActiveTargetForPlayer = true;
            }
            else
            {
                inst.GetComponent<MapSign>().isActiveTargetForPlayer = false;
            }
            playerSign.GetComponent<PlayerSign>().targetObject = inst;
            playerSign.GetComponent<PlayerSign>().moving = true;
        }

    }

    public void showMap()
    {
        mainCam.SetActive(false);
        mainLight.intensity = 0.4f;
        mapCam.SetActive(true);
       // Signs are named by level number, so finding "level+1" tells whether the next spot has
       // already been created.
       signExists = GameObject.Find((Globals.level +1).ToString());
        if (signExists == null)
        {
            // Reads the last saved spot, so mapsPositions must hold at least one entry before the
            // first showMap.
            mapXZ = calcNewPosition(new Vector2(Globals.mapsPositions[Globals.mapsPositions.Count - 1].mapX, Globals.mapsPositions[Globals.mapsPositions.Count - 1].mapZ));
            Globals.mapsPositions.Add(new mapSpots());
            Globals.mapsPositions[(Globals.mapsPositions.Count - 1)].mapX = mapXZ.x;
            Globals.mapsPositions[(Globals.mapsPositions.Count - 1)].mapZ = mapXZ.y;

            inst = Instantiate(mineSign, new Vector3(mapXZ.x, mapY, mapXZ.y), mineSign.transform.rotation);
            inst.name = (Globals.level+1).ToString();
            // Count is read after the Add, so the price matches what AddOldSpots gives the same
            // index. With 3 spots the new sign costs ceil(12 + 10.2) = 23 coins.
            inst.GetComponent<MapSign>().coinsToBuy = (Int32)Math.Ceiling(12 + (3.4 * Globals.mapsPositions.Count));

            inst.GetComponent<MapSign>().LevelNumber = (Globals.level +1);
            inst.GetComponent<MapSign>().isActiveTargetForPlayer = true;
            playerSign.SetActive(true);
            playerSign.GetComponent<PlayerSign>().targetObject = inst;
            // Calls SaveData on a Globals component that must sit on this same GameObject.
            GetComponent<Globals>().SaveData();

        }
        else
        {
            signExists.GetComponent<MapSign>().isActiveTargetForPlayer = true;
        }
        playerSign.GetComponent<PlayerSign>().moving = true;

    }

    Vector2 mapXZ = new Vector2();

    private Vector2 calcNewPosition(Vector2 CalcVector)
    {
        // Each axis moves by a random step of up to 123 units. If the result falls outside the
        // open range (min, max), a step of up to 123 toward the inside is drawn instead. Example:
        // x = 500 with limits (-600, 550) and a draw of +80 gives 580, which is out of range, so x
        // becomes 500 plus a draw from [-123, 0].
        float tempCalc = CalcVector.x + UnityEngine.Random.Range(-123f, 123f);
        if (tempCalc > mapXLimits.x && tempCalc < mapXLimits.y)
        {
            CalcVector.x = tempCalc;
        }
        else if (tempCalc <= mapXLimits.x)
        {
            CalcVector.x = CalcVector.x + UnityEngine.Random.Range(0f, 123f);
        }
        else if (tempCalc >= mapXLimits.y)
        {
            CalcVector.x = CalcVector.x + UnityEngine.Random.Range(-123f, 0);
        }
        // The vector's y carries the map's z coordinate and is checked against mapYLimits.
        tempCalc = CalcVector.y + UnityEngine.Random.Range(-123f, 123f);
        if (tempCalc > mapYLimits.x && tempCalc < mapYLimits.y)
        {
            CalcVector.y = tempCalc;
        }
        else if (tempCalc <= mapYLimits.x)
        {
            CalcVector.y = CalcVector.y + UnityEngine.Random.Range(0f, 123f);
        }
        else if (tempCalc >= mapYLimits.y)
        {
            CalcVector.y = CalcVector.y + UnityEngine.Random.Range(-123f, 0);
        }
        return new Vector2(CalcVector.x, CalcVector.y);
    }



    /// <summary>
    /// Undoes showMap: brings back the main camera and the brighter light, and hides the player
    /// marker.
    /// </summary>
    public void hideMap()
    {
        mapCam.SetActive(false);
        mainLight.intensity = 0.8f;
        mainCam.SetActive(true);
        playerSign.SetActive(false);
    }
}
