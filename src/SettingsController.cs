/*
 * Drives the settings panel: stores the language, music, sound and control-scheme choices in
 * PlayerPrefs and repaints the matching buttons. Awake picks a first-run language from the system
 * language before Start reads it. Start caches the button colors and the unmuted icons, then shows
 * the saved state. The toggle methods flip the MusicController flags and swap between the cached
 * and crossed sprites, and the language method also retranslates the Language components.
 */
using UnityEngine.UI;
using UnityEngine;

public class SettingsController : MonoBehaviour {

	public GameObject BlackScreen;

	public GameObject Music;
	public GameObject Sound;

	public GameObject RUS;
	public GameObject EN;

	public GameObject Cursor;

	public Sprite crossedMusic;
	public Sprite crossedSound;

	/// <summary>
	/// These hold the icons assigned in the editor and are captured in Start before any swap to the
	/// crossed sprites, so toggling back can restore them.
	/// </summary>
	private Sprite MusicIM;
	private Sprite SoundIM;

    // new Controll system addition ///////////////////////////
    [SerializeField] private Button reverse;
    [SerializeField] private Button twoarrows;
    [SerializeField] private Button joystick;

    /// <summary>
    /// Both colors come from the reverse button's ColorBlock and are reused to mark the chosen and
    /// unchosen control buttons.
    /// </summary>
    private Color defaultColor;
    private Color disabledColor;
    ///////////////////////////////////////////////////////////

    void Awake()
    {
        // Runs only when no language is stored yet. A Russian, Ukrainian or Belarusian system
        // language gives RUS and anything else gives EN, saved at once so Start finds the key.
        if (!PlayerPrefs.HasKey("Language"))
        {
            if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
            {
                PlayerPrefs.SetString("Language", "RUS");
            }
            else
            {
                PlayerPrefs.SetString("Language", "EN");
            }
            PlayerPrefs.Save();
        }
    }

	void Start () {

        defaultColor = reverse.colors.normalColor;
        disabledColor = reverse.colors.disabledColor;

        // The default 1 selects the two-arrows scheme when nothing is saved. This call must follow
        // the color capture above, because it reads those colors.
        ChangeControlls(PlayerPrefs.GetInt("ControllsType", 1));

		MusicIM = Music.GetComponent<Image>().sprite;
		SoundIM = Sound.GetComponent<Image>().sprite;

		if(MusicController.IsMusicOn()) {
			Music.GetComponent<Image>().sprite = MusicIM;
		} else {
			Music.GetComponent<Image>().sprite = crossedMusic;
		}

		if(MusicController.IsSoundOn()) {
			Sound.GetComponent<Image>().sprite = SoundIM;
		} else {
			Sound.GetComponent<Image>().sprite = crossedSound;
		}



		// A missing key reads as RUS. Any stored value other than RUS falls to the English branch,
		// which rewrites the key as EN.
		if( PlayerPrefs.GetString("Language", "RUS").Equals("RUS") ) {
			PlayerPrefs.SetString("Language", "RUS");
			PlayerPrefs.Save();
			Cursor.gameObject.transform.position = RUS.gameObject.transform.position;
			EN.gameObject.GetComponent<Image>().color = new Color(0.7f,0.7f,0.7f,1);
			RUS.gameObject.GetComponent<Image>().color = new Color(1, 1, 1, 1);
		} else {
			PlayerPrefs.SetString("Language", "EN");
			PlayerPrefs.Save();
			Cursor.gameObject.transform.position = EN.gameObject.transform.position;
			RUS.gameObject.GetComponent<Image>().color = new Color(0.7f,0.7f,0.7f,1);
			EN.gameObject.GetComponent<Image>().color = new Color(1, 1, 1, 1);
		}
	}


	public void OpenSettings() {
		BlackScreen.SetActive(true);
		this.gameObject.SetActive(true);
	}

	public void CloseSettings() {
		BlackScreen.SetActive(false);
		this.gameObject.SetActive(false);
	}

	public void ChangeMusicSetup() {
		if(MusicController.IsMusicOn()) {
			MusicController.SetMusicOff();
			// Besides the flag, the global music player is also stopped here, and started again in
			// the other branch.
			MusicGlobalManager.instance.Stop();
			Music.GetComponent<Image>().sprite = crossedMusic;
		} else {
			MusicController.SetMusicOn();
			MusicGlobalManager.instance.Play();
			Music.GetComponent<Image>().sprite = MusicIM;
		}
	}


	public void ChangeSoundSetup() {
		if(MusicController.IsSoundOn()) {
			MusicController.SetSoundOff();
			Sound.GetComponent<Image>().sprite = crossedSound;
		} else {
			MusicController.SetSoundOn();
			Sound.GetComponent<Image>().sprite = SoundIM;
		}
	}

	public void ChangeLanguageSetup(int lang) {
		// Zero selects Russian; every other value selects English.
		if(lang == 0) {
			PlayerPrefs.SetString("Language", "RUS");
			PlayerPrefs.Save();
			Cursor.gameObject.transform.position = RUS.gameObject.transform.position;
			EN.gameObject.GetComponent<Image>().color = new Color(0.7f,0.7f,0.7f,1);
			RUS.gameObject.GetComponent<Image>().color = new Color(1, 1, 1, 1);
		} else {
			PlayerPrefs.SetString("Language", "EN");
			PlayerPrefs.Save();
			Cursor.gameObject.transform.position = EN.gameObject.transform.position;
			RUS.gameObject.GetComponent<Image>().color = new Color(0.7f,0.7f,0.7f,1);
			EN.gameObject.GetComponent<Image>().color = new Color(1, 1, 1, 1);
		}

		// FindObjectsOfType returns only active objects, so Language components on inactive
		// objects are not updated here.
		Language[] languages = FindObjectsOfType(typeof(Language)) as Language[];
		foreach(Language language in languages) {
			language.ChangeTextByLang ();
		}
	}


    public void ChangeControlls(int type)
    {
        // ColorBlock is a struct, so each button's block is copied, its normalColor is changed,
        // and the block is assigned back; otherwise the button would not change. Values other than
        // 0, 1 or 2 match no case, so nothing is repainted or saved.
        ColorBlock cb = reverse.colors;
        ColorBlock cb1 = reverse.colors;
        ColorBlock cb2 = reverse.colors;

        switch (type) {
            // Example: type 0 marks reverse with the default color, dims the other two buttons,
            // and stores 0 under ControllsType.
            case 0:
                // reverse
                cb = reverse.colors;
                cb.normalColor = defaultColor;
                reverse.colors = cb;
                // doublearrows
                cb1 = twoarrows.colors;
                cb1.normalColor = disabledColor;
                twoarrows.colors = cb1;
                // joystick
                cb2 = joystick.colors;
                cb2.normalColor = disabledColor;
                joystick.colors = cb2;


                PlayerPrefs.SetInt("ControllsType", 0);
                PlayerPrefs.Save();
                break;
            case 1:
                // reverse
                cb = reverse.colors;
                cb.normalColor = disabledColor;
                reverse.colors = cb;
                // doublearrows
                cb1 = twoarrows.colors;
                cb1.normalColor = defaultColor;
                twoarrows.colors = cb1;
                // joystick
                cb2 = joystick.colors;
                cb2.normalColor = disabledColor;
                joystick.colors = cb2;


                PlayerPrefs.SetInt("ControllsType", 1);
                PlayerPrefs.Save();
                break;
            case 2:
                // reverse
                cb = reverse.colors;
                cb.normalColor = disabledColor;
                reverse.colors = cb;
                // doublearrows
                cb1 = twoarrows.colors;
                cb1.normalColor = disabledColor;
                twoarrows.colors = cb1;
                // joystick
                cb2 = joystick.colors;
                cb2.normalColor = defaultColor;
                joystick.colors = cb2;


                PlayerPrefs.SetInt("ControllsType", 2);
                PlayerPrefs.Save();
                break;
        }
    }
}
