/*
 * Chooses where Play leads. The first time, it sets the starting preferences and opens the first
 * cut scene; after that, it opens level selection.
 */
using UnityEngine;
using UnityEngine.UI;

public class FirstPlay : MonoBehaviour
{
    private bool isPlayed = false;
    void Start()
    {
        int isPlayedFirst = PlayerPrefs.GetInt("IsPlayedFirst",0);
        // Any stored value other than 0 or 1 leaves isPlayed at its default false, so the
        // first-run path is taken.
        switch (isPlayedFirst)
        {
            case (0):
                isPlayed = false;
                break;
            case (1):
                isPlayed = true;
                break;
        }
    }
    

    public void Play()
    {
        if (!isPlayed)
        {
            Preferences.SetSpecialPower(0);
            PlayerPrefs.SetString("nextLevel", "1");
            PlayerPrefs.Save();

            PlayerPrefs.SetInt("ControllsType", 1);
            PlayerPrefs.Save();

            ButtonControle.current.Loadscene("CutSceneFirst");
            PlayerPrefs.SetInt("IsPlayedFirst", 1);
            PlayerPrefs.Save();
        }
           
         else
            ButtonControle.current.Loadscene("LevelSelection1");


        

    }
}
