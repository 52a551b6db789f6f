/*
 * Static helpers that keep the music and sound on/off flags in PlayerPrefs under "music" and
 * "sound" as 1 or 0. A missing key reads as on, and any value other than 1 reads as off. Each
 * setter saves PlayerPrefs immediately.
 */
using UnityEngine;

public class MusicController : MonoBehaviour {
    public static bool IsMusicOn()
    {
        if (PlayerPrefs.GetInt("music", 1) == 1)
        {
            return true;
        }
        return false;
    }

    public static bool IsSoundOn()
    {
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            return true;
        }
        return false;
    }

    public static void SetMusicOff()
    {
        PlayerPrefs.SetInt("music", 0);
        PlayerPrefs.Save();
    }

    public static void SetMusicOn()
    {
        PlayerPrefs.SetInt("music", 1);
        PlayerPrefs.Save();
    }

    public static void SetSoundOff()
    {
        PlayerPrefs.SetInt("sound", 0);
        PlayerPrefs.Save();
    }

    public static void SetSoundOn()
    {
        PlayerPrefs.SetInt("sound", 1);
        PlayerPrefs.Save();
    }
}
