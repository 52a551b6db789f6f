using UnityEngine;
using UnityEngine.SceneManagement;

public class AspectRatioSetter : MonoBehaviour {

    private const float RATIO_9_16 = 0.56f;
    /// <summary>
    /// Static, so the choice made in Awake carries over to later scenes. Until Awake runs it is
    /// false, so the Wide scenes load.
    /// </summary>
    private static bool ratioB;

    void Awake()
    {
        float currentAspectHeight = Screen.width; // ширина дисплея
        float desiredAspectHeight = Screen.height; // высота дисплея
        // Height divided by width. Example: 1080/1920 = 0.5625 is not below 0.56, so the standard
        // scenes load; 1080/2340 ≈ 0.46 selects Wide.
        float diff = (float)desiredAspectHeight / (float)currentAspectHeight;

		if (diff < RATIO_9_16)
        {
			PlayerPrefs.SetInt("aspectratio", 1);
			PlayerPrefs.Save ();
            ratioB = false;
        }
        else
        {
            PlayerPrefs.SetInt("aspectratio", 0); // ratio = 0
			PlayerPrefs.Save ();
            ratioB = true;
        }
        // Written on every launch before the menu loads.
        SPlayerPrefs.SetInt("appversion", 2);
        SPlayerPrefs.Save();
       
        LoadMenu ();
    }
    public static void LoadMenu ()
    {
        if (ratioB)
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
        if (ratioB)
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
        if (ratioB)
        {
            SceneManager.LoadScene ("SpecialSelection");
        }
        else
        {
            SceneManager.LoadScene ("SpecialSelectionWide");
        }
    }
}
