/*
 * Types TypeText into the attached Text at 0.1 seconds per character whenever another script
 * raises UpdateText, then clears it and hides InstPanel a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TypeWritter : MonoBehaviour {

    public string TypeText;
    public bool UpdateText;
    public GameObject InstPanel;
    string PrvTxt = string.Empty;
    Text thisTxt;

    public Font defFont;
    public Font numFont;

    // Use this for initialization
    void Start () {
        thisTxt = GetComponent<Text>();
    }
	
	// Update is called once per frame
	void Update () {
       if(UpdateText)
        {
            if(TypeText != PrvTxt)
            {
                // The previous text is typed again ahead of the new one, three spaces apart, after
                // any typing in progress is stopped.
                string t = PrvTxt + "   " + TypeText;
                PrvTxt = TypeText;
                UpdateText = false;
                StopAllCoroutines();
                thisTxt.text = string.Empty;
                StartCoroutine(Typer(t));
            } else {
                // UpdateText stays true here, so the panel is hidden again every frame until the
                // text changes.
                InstPanel.SetActive(false);
            }
            
        }
	}

    public IEnumerator Typer(string txt)
    {
        for (int i = 0; i < txt.Length; i++)
        {
            thisTxt.text += txt[i];

            yield return(new WaitForSeconds(0.1f));
         
        }

        yield return (new WaitForSeconds(1f));
        txt = string.Empty;
        thisTxt.text = string.Empty;
        // Clearing PrvTxt lets the same text be typed again later.
        PrvTxt = string.Empty;
        InstPanel.SetActive(false);
    }
}
