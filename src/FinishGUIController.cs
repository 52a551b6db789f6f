/*
 * Runs the level-complete screen. It reports the win to analytics, pauses the game and fills the
 * spell and gold bars from the level's collected counts. It then grants a one-time spell reward
 * and, after certain levels, opens the rating prompt once. Its buttons return to the menu or load
 * the next level, and the shared black screen follows this object's enabled state.
 */
using UnityEngine;

using UnityEngine.UI;
using YandexMobileMetrica;

public class FinishGUIController : MonoBehaviour {
	public GameObject NextLevelButton, WinGUI;
	public GameObject spellBar, goldBar;
    public Text spellCount,goldCount,rewardSpell;
    public Image spell1,spell2,spell3;
  

    public static FinishGUIController current;

    void Awake()
    {
        current = this;
    }




    public void OpenWinMenu()
    {
		AppMetrica.Instance.ReportEvent ("Played Win on Level: "+LevelController.current.GetLevelNum ());


		AppMetrica.Instance.ReportEvent ("(Level Completed) Type of superpower: "+PlayerPrefs.GetInt("ControllsType",0));
        WinGUI.SetActive(true);
        // A time scale of 0 freezes time-scaled updates while the menu is open; CloseWinMenu sets
        // it back to 1.
        Time.timeScale = 0;
        // Each bar's x scale is collected divided by total, with y and z kept at 1.
        spellBar.transform.localScale = new Vector3(LevelSuccessHandler.current.GetCurrentSpells() / LevelSuccessHandler.current.allSpells, 1, 1);
        goldBar.transform.localScale = new Vector3(LevelSuccessHandler.current.GetCurrentIngots() / LevelSuccessHandler.current.allIngots, 1, 1);

        spellCount.text = LevelSuccessHandler.current.GetCurrentSpells() + "/" + LevelSuccessHandler.current.allSpells;
        goldCount.text = LevelSuccessHandler.current.GetCurrentIngots() + "/" + LevelSuccessHandler.current.allIngots;
            
        // Only the first completion of a level adds 5 spells and marks it finished. On replays the
        // reward icons and text fade to alpha 30 of 255 instead.
        if (!LevelDataManager.current.IsLevelFinishedBefore(LevelController.current.GetLevelNum()))
        {
            LevelController.current.AddSpell(5);
            LevelDataManager.current.MarkLevelAsFinished(LevelController.current.GetLevelNum());
        }else
        {
            spell1.color= new Color32(255, 255, 255, 30);
            spell2.color= new Color32(255, 255, 255, 30);
            spell3.color= new Color32(255, 255, 255, 30);
            rewardSpell.color= new Color32(255, 255, 255, 30);
        }
	    // Each rating prompt has its own saved flag, so it opens at most once, after level 4, 9 or
	    // 24.
	    if (LevelController.current.GetLevelNum() == 4 && PlayerPrefs.GetInt("rate4",0)==0)
	    {
	        RateUsController.current.OpenRate();
	        PlayerPrefs.SetInt("rate4", 1);
	        PlayerPrefs.Save();
	    }
	    if (LevelController.current.GetLevelNum() == 9 && PlayerPrefs.GetInt("rate9", 0) == 0)
	    {
	        RateUsController.current.OpenRate();
	        PlayerPrefs.SetInt("rate9", 1);
	        PlayerPrefs.Save();
	    }
	    if (LevelController.current.GetLevelNum() == 24 && PlayerPrefs.GetInt("rate24", 0) == 0)
	    {
	        RateUsController.current.OpenRate();
	        PlayerPrefs.SetInt("rate24", 1);
	        PlayerPrefs.Save();
	    }

    }
		public void CloseWinMenu()
	{
		Time.timeScale = 1;
		WinGUI.SetActive(false);
	}
	public void LoadMenu()
	{
		ButtonControle.current.Loadscene ("Menu");
	}
	public void NextLevel()
	{
		Debug.Log ("load nextbefore " + LevelDataManager.current.GetNumOfLeveles ());
		// The next level is loaded by its number as a string, e.g. finishing level 7 loads "8".
		// After the last level the final cutscene loads instead.
		if (LevelController.current.GetLevelNum () < LevelDataManager.current.GetNumOfLeveles ())
		{
			int number = LevelController.current.GetLevelNum () + 1;
			string num = string.Empty + number;
			Debug.Log (num);
			Debug.Log ("load next");
			ButtonControle.current.LoadLevel (num);
		} else {
			ButtonControle.current.Loadscene ("CutSceneFourth");
		}
	}
    /// <summary>
    /// The shared black screen is shown while this object is active and hidden again when it is
    /// disabled.
    /// </summary>
    void OnEnable()
    {
        if (ButtonControle.current != null)
        {
            ButtonControle.current.blackScreen.SetActive(true);
        }
    }
    void OnDisable()
    {
        ButtonControle.current.blackScreen.SetActive(false);
    }

}
