/*
 * Collects UI button handlers. Scene changes run through a fade coroutine, the loading flow passes
 * its target scene through the nextLevel preference, and the special power buttons forward to
 * SpecialPower.current. Other scripts reach this object through the static current, which is set
 * in Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class ButtonControle : MonoBehaviour {

	public Player Player;
	public SpriteRenderer sr;
    public Image black;
    public Animator anim;
    public GameObject blackScreen;
    public Image blackForMenu;
    public Animator animForMenu;

    public static ButtonControle current;

    void Awake ()
    {
        current = this;
    }

    public void Loadscene(string sceneName)
    {
        StartCoroutine(Fading(sceneName));
    }

    public void LoadSceneForCutScene(string sceneName)
    {
        StartCoroutine(Fading(sceneName));
    }

    public void LoadSceneLoading(string sceneName)
    {
        // Saved here so the loading screen, which reads nextLevel, knows which scene to load once
        // it appears.
        PlayerPrefs.SetString("nextLevel", sceneName);
        PlayerPrefs.Save();
        StartCoroutine(Fading("LoadingScreen"));
    }

    public void LoadLevelFromLoading ()
    {
        StartCoroutine(Fading(PlayerPrefs.GetString("nextLevel")));
    }

    public void LoadLevel(string sceneName)
    {
        // Remembers the level while the player first picks a special power. SelectPowerAndGo then
        // stores the power and opens the loading screen, which loads this level.
        PlayerPrefs.SetString("nextLevel", sceneName);
        PlayerPrefs.Save();
        StartCoroutine(Fading("SpecialSelection"));
    }

    public void SelectPowerAndGo (int powerNum)
    {
        Preferences.SetSpecialPower(powerNum);
        StartCoroutine(Fading("LoadingScreen"));
    }

    IEnumerator Fading(string sceneName)
    {
        anim.gameObject.SetActive(true);
        anim.SetTrigger("fadeout");
        // The scene change waits until the fade Image is fully opaque, and the alpha has to reach
        // exactly 1 for the coroutine to continue.
        yield return new WaitUntil(() => black.color.a == 1);
        // Menu, level selection and special selection are routed through AspectRatioSetter so that
        // the standard or wide variant is picked; any other name loads directly.
        switch (sceneName)
        {
            case "Menu":
                AspectRatioSetter.LoadMenu();
                break;
            case "LevelSelection1":
                AspectRatioSetter.LoadLevelSelection ();
                break;
            case "SpecialSelection":
                AspectRatioSetter.LoadSpecialPower ();
                break;
            default:
                SceneManager.LoadScene(sceneName);
                break;
        }
    }

    public void FadingWithoutChangeScene()
    {
        // Activates anim's object but fires the trigger on animForMenu.
        anim.gameObject.SetActive(true);
        animForMenu.SetTrigger("fadeout");
    }

    public void NotFadingWithoutChangeScene()
    {
        anim.gameObject.SetActive(true);
        animForMenu.SetTrigger("fadein");
    }

    public void RevertPlayer()
    {
        // Each press flips the facing. An unflipped sprite becomes flipped and moves right, and a
        // flipped one moves left.
        if (!sr.flipX)
        {
            sr.flipX = true;
            Player.SetDirectionalInput(new Vector2(1, 0));
        }
        else
        {
            sr.flipX = false;
            Player.SetDirectionalInput(new Vector2(-1, 0));
        }

    }

    /// <summary>
    /// Затемнение
    /// </summary>
    public void FadeScene ()
    {
        blackScreen.SetActive (true);
    }
    /// <summary>
    /// Просветление
    /// </summary>
    public void SetFadeOff ()
    {
        blackScreen.SetActive (false);
    }

	public void GlobalClick ()
	{
		Player.clicked = true;
	}

    public void EnableInvulnerability ()
    {
        SpecialPower.current.BeInvulnerable();
    }
    public void EnableRestoreHealth()
    {
        SpecialPower.current.RestoreHealth();
    }
    public void EnableBreakEnemy()
    {
        SpecialPower.current.BreakEnemy();
    }
}
