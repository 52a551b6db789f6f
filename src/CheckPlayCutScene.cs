using UnityEngine;

public class CheckPlayCutScene : MonoBehaviour
{
    private static string strLev = string.Empty;

	public static bool IsCutscenePlayedBefore()
	{
		string cutscene = PlayerPrefs.GetString("nextLevel", null);
		if (cutscene == "1") {
			strLev = "CutSceneFirst";
			int value = PlayerPrefs.GetInt ("cutscene1", 0);
			return value == 1;
		}
		if (cutscene == "10")
		{
			strLev = "CutSceneSecond";
			int val = PlayerPrefs.GetInt ("cutscene2", 0);
			return val == 1;
		}

		if (cutscene == "11")
		{
			strLev = "CutSceneSecond1";
			int val = PlayerPrefs.GetInt ("cutscene2.1", 0);
			return val == 1;
		}
		if (cutscene == "21")
		{
			strLev = "CutSceneThird";
			int val = PlayerPrefs.GetInt ("cutscene3", 0);
			return val == 1;
		}
		if (cutscene == "22")
		{
			strLev = "CutSceneThird1";
			int val = PlayerPrefs.GetInt ("cutscene3", 0);
			return val == 1;
		}
		return true;
	}

	public static void PlayCutscene()
	{
		ButtonControle.current.LoadSceneForCutScene(strLev);
	}
}
