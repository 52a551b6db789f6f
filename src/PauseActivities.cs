/*
 * Runs the in-level pause screen and its music and sound toggles, exposed through a static current
 * instance set in Awake. OpenPause refreshes spell and gold progress from LevelSuccessHandler,
 * shows the panel, freezes time and pauses the level music; ClosePause undoes those steps. The
 * toggles flip MusicController settings and swap each button's sprite between its original and a
 * crossed version.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PauseActivities : MonoBehaviour {
    

	public GameObject pauseGUI;

	public GameObject spellBar;
	public GameObject goldBar;

	public Text spellCount;
	public Text goldCount;

    public GameObject Music;
    public GameObject Sound;
    public Sprite crossedMusic;
    public Sprite crossedSound;
    private Sprite MusicIM;
    private Sprite SoundIM;

	public static PauseActivities current;

	void Awake(){
		current = this;
	}

    private void Start()
    {
        // The sprites assigned in the scene are cached as the on images before any swap so they
        // can be restored later. Start must therefore run before either toggle.
        MusicIM = Music.GetComponent<Image>().sprite;
        SoundIM = Sound.GetComponent<Image>().sprite;
        if (MusicController.IsMusicOn())
        {
            Music.GetComponent<Image>().sprite = MusicIM;
        }
        else
        {
            Music.GetComponent<Image>().sprite = crossedMusic;
        }
        if (MusicController.IsSoundOn())
        {
            Sound.GetComponent<Image>().sprite = SoundIM;
        }
        else
        {
            Sound.GetComponent<Image>().sprite = crossedSound;
        }
    }


    public void ClosePause() {
        pauseGUI.SetActive(false);
        Time.timeScale = 1.0f;
        MusicLevelManager.instance.Resume();
    }

    public void LoadMenu() {
		ButtonControle.current.Loadscene ("Menu");
    }

    public void OpenPause() {
		CheckProgress ();
        pauseGUI.SetActive(true);
        // A time scale of 0 halts scaled time and gameplay until ClosePause sets it back to 1.
        Time.timeScale = 0.0f;
        MusicLevelManager.instance.Pause();
    }
	
	void CheckProgress(){
		// The bar width is the collected share, for example 3/5 gives 0.6.
		spellBar.transform.localScale = new Vector3 (LevelSuccessHandler.current.GetCurrentSpells () / LevelSuccessHandler.current.allSpells, 1, 1);
		goldBar.transform.localScale = new Vector3 (LevelSuccessHandler.current.GetCurrentIngots () / LevelSuccessHandler.current.allIngots, 1, 1);
        spellCount.text = LevelSuccessHandler.current.GetCurrentSpells() + "/" + LevelSuccessHandler.current.allSpells;
        goldCount.text = LevelSuccessHandler.current.GetCurrentIngots() + "/" + LevelSuccessHandler.current.allIngots;
    }


    public void ChangeMusicSetup() {
        
        if (MusicController.IsMusicOn())
        {
            MusicController.SetMusicOff();
            // Turning music off also stops the level track, and turning it back on plays it. The
            // sound toggle only changes the setting and the icon.
            MusicLevelManager.instance.Stop();
            Music.GetComponent<Image>().sprite = crossedMusic;
        } else
        {
            MusicController.SetMusicOn();
            MusicLevelManager.instance.Play();
            Music.GetComponent<Image>().sprite = MusicIM;
        }
    }

    public void ChangeSoundSetup()
    {
        if (MusicController.IsSoundOn())
        {
            MusicController.SetSoundOff();
            Sound.GetComponent<Image>().sprite = crossedSound;
        } else
        {
            MusicController.SetSoundOn();
            Sound.GetComponent<Image>().sprite = SoundIM;
        }
    }

    /// <summary>
    /// Enabling or disabling this component also switches ButtonControle's fade and black overlay,
    /// so the overlay follows this object's active state.
    /// </summary>
    private void OnEnable()
    {
        ButtonControle.current.FadingWithoutChangeScene();
        ButtonControle.current.blackScreen.SetActive(true);
    }

    private void OnDisable()
    {
        ButtonControle.current.NotFadingWithoutChangeScene();
        ButtonControle.current.blackScreen.SetActive(false);
    }
}
