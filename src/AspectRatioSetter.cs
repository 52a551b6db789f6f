/*
 * Chooses between standard and wide scene variants from the screen's height-to-width ratio,
 * measured once in Awake. Awake saves that choice and loads the menu, and the static Load methods
 * reuse the flag later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AspectRatioSetter : MonoBehaviour {

    private const float RATIO_9_16 = 0.56f;
    private static bool isStandardRatio;

    void Awake()
    {
        float screenWidth = Screen.width; // ширина дисплея
        float screenHeight = Screen.height; // высота дисплея
        float ratio = screenHeight / screenWidth;

		// Height over width below 0.56 counts as wide. A 2340 by 1080 screen gives 0.46 and stores
		// aspectratio 1, while 1920 by 1080 gives 0.5625 and stays standard.
		if (ratio < RATIO_9_16)
        {
			PlayerPrefs.SetInt("aspectratio", 1);
			PlayerPrefs.Save ();
            isStandardRatio = false;
        }
        else
        {
            PlayerPrefs.SetInt("aspectratio", 0); // ratio = 0
			PlayerPrefs.Save ();
            isStandardRatio = true;
        }
        SPlayerPrefs.SetInt("appversion", 2);
        SPlayerPrefs.Save();
       
        LoadMenu ();
    }
    /// <summary>
    /// isStandardRatio is static and starts false, so until Awake has run in the session these
    /// methods load the wide scenes.
    /// </summary>
    public static void LoadMenu ()
    {
        if (isStandardRatio)
        {
            SceneManager.LoadScene ("Menu");
        }
        else
        {
            SceneManager.LoadScene ("MenuWide");
        }
    }
    public static void LoadLevelSelection ()
    {
        if (isStandardRatio)
        {
            SceneManager.LoadScene ("LevelSelection1");
        }
        else
        {
            SceneManager.LoadScene ("LevelSelectionWide");
        }
    }
    public static void LoadSpecialPower ()
    {
        if (isStandardRatio)
        {
            SceneManager.LoadScene ("SpecialSelection");
        }
        else
        {
            SceneManager.LoadScene ("SpecialSelectionWide");
        }
    }
}
