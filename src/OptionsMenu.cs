/*
 * Backs the options panel. Buttons flip the music and sound-effect flags and sliders set their
 * volumes. Once a second the panel recolours the two toggle buttons and shows the leaderboard
 * button only while conectedToGP is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionsMenu : MonoBehaviour {

    public GameObject leaderboardBtn;

    public Image musicbtn;
    public Image sFXbtn;

    public Slider musicSld;
    public Slider SFXSld;

    public Color32 active = new Color32();
    public Color32 inactive = new Color32();
	// Use this for initialization
	void Start ()
    {
        InvokeRepeating("panelButtons", 1, 1);
    }

    void panelButtons()
    {
        if (Globals.ActiveMusic)
        {
            musicbtn.color = active;
        }
        else
        {
            musicbtn.color = inactive;
        }
        if (Globals.ActiveSoundFX)
        {
            sFXbtn.color = active;
        }
        else
        {
            sFXbtn.color = inactive;
        }

        if (Globals.conectedToGP)
        {
            leaderboardBtn.SetActive(true);
        }
        else
        {
            leaderboardBtn.SetActive(false);
        }
    }


    public void toggleMusic()
    {
        Globals.ActiveMusic = !Globals.ActiveMusic;
    }

    public void toggleSFX()
    {
        Globals.ActiveSoundFX = !Globals.ActiveSoundFX;
    }
    public void channgeMusicVolume()
    {
        // The slider value is halved, so a value of 1 stores 0.5.
        Globals.Music = (float)(musicSld.value *0.5);
    }
    
    public void channgeSoundFXVolume()
    {
        // SelectBalls halves SoundFx again when it plays the clear sound, so a slider value of 1
        // ends up as volume 0.25.
        Globals.SoundFx = (float)(SFXSld.value*0.5);
    }
}
