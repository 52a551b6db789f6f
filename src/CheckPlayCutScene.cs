/*
 * Maps the saved next level to a cutscene name and its played flag, and loads that cutscene on
 * request. IsCutscenePlayedBefore must run first, because it sets the name that PlayCutscene uses.
 */
using UnityEngine;

public class CheckPlayCutScene : MonoBehaviour
{
    private static string cutsceneName = string.Empty;

	public static bool IsCutscenePlayedBefore()
	{
		string nextLevel = PlayerPrefs.GetString("nextLevel", null);
		if (nextLevel == "1") {
			cutsceneName = "CutSceneFirst";
			int value = PlayerPrefs.GetInt ("cutscene1", 0);
			return value == 1;
		}
		if (nextLevel == "10")
		{
			cutsceneName = "CutSceneSecond";
			int val = PlayerPrefs.GetInt ("cutscene2", 0);
			return val == 1;
		}

		if (nextLevel == "11")
		{
			cutsceneName = "CutSceneSecond1";
			int val = PlayerPrefs.GetInt ("cutscene2.1", 0);
			return val == 1;
		}
		if (nextLevel == "21")
		{
			cutsceneName = "CutSceneThird";
			int val = PlayerPrefs.GetInt ("cutscene3", 0);
			return val == 1;
		}
		if (nextLevel == "22")
		{
			cutsceneName = "CutSceneThird1";
			int val = PlayerPrefs.GetInt ("cutscene3", 0);
			return val == 1;
		}
		// Any other level, or a missing key, returns true and leaves the stored name unchanged.
		return true;
	}

	public static void PlayCutscene()
	{
		ButtonControle.current.LoadSceneForCutScene(cutsceneName);
	}
}
