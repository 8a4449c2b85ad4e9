/*
 * Samples the frame rate once a second from the last frame's delta time while a round is playing,
 * and averages each batch of 33 samples. A batch averaging 6 fps or less raises lowFPSCounter, and
 * a faster batch lowers it if above zero. When the counter passes 3, Globals.FreezRotation is set
 * and sampling stops for good.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class frameCounter : MonoBehaviour
{

    public float fps;
    public float mvfps;
    public TextMeshProUGUI frc;
    public int lowFPSCounter;
    public bool haslowered;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(iefps());
    }
    public List<float> lfps = new List<float>();

    IEnumerator iefps()
    {
        while (haslowered == false)
        {
            fps = 1f/Time.deltaTime;
            if (Globals.isPlaying == true)
            {
                lfps.Add(fps);
                // The average runs when the 33rd sample arrives and empties the list, so batches
                // do not overlap.
                if (lfps.Count > 32)
                {
                    clacMV();
                }
            }
            yield return new WaitForSeconds(1f);
        }
    }

    void clacMV()
    {
        if (haslowered == false)
        {
            List<float> lfps2 = new List<float>();
            float total = 0f;
            lfps2.AddRange(lfps);
            lfps.Clear();
            for (int y = 0; y < lfps2.Count; y++)
            {
                total = total + lfps2[y];
            }
            mvfps = total / (float)lfps2.Count;
            if (mvfps <= 6)
            {
                lowFPSCounter++;
            }
            else if (lowFPSCounter > 0)
            {
                lowFPSCounter--;
            }
            // This needs four more slow batches than fast ones, for example four slow batches in a
            // row, about 132 seconds of play.
            if (lowFPSCounter > 3)
            {
                Globals.FreezRotation = true;
                haslowered = true;
            }
        }
    }
    
}
