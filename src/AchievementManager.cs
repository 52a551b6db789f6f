/*
 * Keeps an achievement panel in step with saved progress. Start and RecalculateAchivData load a
 * JSON array of pending event counts from SPlayerPrefs, derive each slot's current amount from
 * gold, pending events, DarkCastle level results and power-up levels, and save the array back.
 * RegisterNewEventById adds to that stored array without needing an instance, and the counts wait
 * there until the next load folds them in. RecalculateNotification counts the items that are ready
 * to collect and drives the two badge objects and their number text. The static current points at
 * the last started manager.
 */
using UnityEngine;

public class AchievementManager : MonoBehaviour {

	public GameObject GUILabel;
	public GameObject notification;
    public GameObject notification2;
    public UnityEngine.UI.Text numOfReadyAchievs;
    /// <summary>
    /// Start reads slots 0 to 4 by fixed index, so the array needs at least five entries; null
    /// entries are skipped.
    /// </summary>
    public AchievementItem[] achievements;
	/// <summary>
	/// Copied from achievements.Length in Start and used to size a fresh event array when nothing
	/// is stored.
	/// </summary>
	public static int size;
    public static AchievementManager current;

    /// <summary>
    /// Shared cache of pending event counts, indexed like achievements; each load replaces it with
    /// the stored copy.
    /// </summary>
    private static SerializedEventsForAchievements registredEventsById = new SerializedEventsForAchievements();

	void Start () {
        AchievementManager.current = this;

        // Unity's FindObjectsOfType returns only active objects, so the panel is shown first to
        // let the AchievementItem objects inside it be found; it is hidden again near the end of
        // Start.
        GUILabel.SetActive(true);

		size = achievements.Length;

		AchievementItem[] _achiev = FindObjectsOfType(typeof(AchievementItem)) as AchievementItem[];

		foreach (AchievementItem _item in _achiev) {
			_item.RenewLabel();
		}

        // read json and get string
        string savedData = SPlayerPrefs.GetString("RegistredAchievements", null);
        // When the read gives null, a zeroed array of size entries is made instead.
        if (savedData != null)
        {
            AchievementManager.registredEventsById = JsonUtility.FromJson<SerializedEventsForAchievements>(savedData);
            
        }
        else
        {
            // new one, cupusing created from zero
            AchievementManager.registredEventsById.registredEvents = new int[AchievementManager.size];
        }

        // recalculate records in info panel
        if (achievements[0] != null)
        {
            // Slot 0 takes the gold total directly.
            achievements[0].SetNewCurrentAmount(Preferences.GetGold());
        }
        if (AchievementManager.current.achievements[1] != null)
        {
            // Pending events for slot 1 are folded into the item's count, then zeroed and saved
            // below so they are never added twice. Example: currentNum 5 plus 3 pending gives 8 and
            // leaves 0 pending.
            achievements[1].SetNewCurrentAmount(achievements[1].currentNum + registredEventsById.registredEvents[1]);
            registredEventsById.registredEvents[1] = 0;
        }
        if (AchievementManager.current.achievements[2] != null)
        {
            // Slot 2 counts finished levels in the DarkCastle arena read from PlayerPrefs, so 3
            // finished levels give 3; the key must hold JSON with a levels array.
            Arena darkCastle;
            string jsonArena = PlayerPrefs.GetString("DarkCastle", null);
            darkCastle = JsonUtility.FromJson<Arena>(jsonArena);

            int completedLevels = 0;
            for (int i = 0; i < darkCastle.levels.Length; i++)
            {
                if (darkCastle.levels[i].IsLevelFinished)
                {
                    completedLevels++;
                }
            }
            achievements[2].SetNewCurrentAmount(completedLevels);
        }

		if (AchievementManager.current.achievements [3] != null) {
			Arena darkCastle;
			string jsonArena = PlayerPrefs.GetString ("DarkCastle", null);
			darkCastle = JsonUtility.FromJson<Arena> (jsonArena);

			int completedLevels = 0;
			for (int i = 0; i < darkCastle.levels.Length; i++) {
				// Slot 3 counts only finished levels whose first two chest flags are both set; a
				// finished level with one chest does not count.
				if (darkCastle.levels [i].IsLevelFinished && darkCastle.levels [i].chest_id[0] && darkCastle.levels [i].chest_id[1]) {
					completedLevels++;
				}
			}
			achievements [3].SetNewCurrentAmount (completedLevels);
		}

        if (AchievementManager.current.achievements[4] != null)
        {
            // The sum of three power-up levels minus 3 is used, so all three at level 1 count as
            // 0; a negative result is clamped to 0. Example: levels 2, 3, 1 give 6 - 3 = 3.
            // now read data from sPref
            string json = PlayerPrefs.GetString("InfoPowerUp", null);
            // The stored list must hold at least three power-ups, since the first three are read
            // by index.
            PowerUpCollection list = JsonUtility.FromJson<PowerUpCollection>(json);
            PowerUp[] powerups = list.powerUps;

            // fill powerup temp list
            int levelsAboveFirst = 0;
            levelsAboveFirst += powerups[0].level;
            levelsAboveFirst += powerups[1].level;
            levelsAboveFirst += powerups[2].level;
            levelsAboveFirst -= 3;

            if (levelsAboveFirst < 0)
            {
                AchievementManager.current.achievements[4].SetNewCurrentAmount(0);
            }
            else
            {
                AchievementManager.current.achievements[4].SetNewCurrentAmount(levelsAboveFirst);
            }
        }

        int readyCount = 0;
        // achievements here is this.achievements, because current was set at the top of Start.
        for (int i = 0; i < AchievementManager.current.achievements.Length; i++)
        {
            if (AchievementManager.current.achievements[i] != null)
            {
                if (AchievementManager.current.achievements[i].IsReadyToGet)
                {
                    readyCount++;
                }
            }
        }

        if (readyCount > 0)
        {
            AchievementManager.current.notification.SetActive(true);
            AchievementManager.current.notification2.SetActive(true);
            // Concatenating with an empty string turns the count into text, so 3 becomes "3".
            AchievementManager.current.numOfReadyAchievs.text = string.Empty + readyCount;
        }
        else
        {
            AchievementManager.current.numOfReadyAchievs.text = "0";
            AchievementManager.current.notification.SetActive(false);
            AchievementManager.current.notification2.SetActive(false);
        }

        GUILabel.SetActive(false);
        this.RecalculateNotification();

        // save achievments statistics
        string jsonData = JsonUtility.ToJson(AchievementManager.registredEventsById);
        SPlayerPrefs.SetString("RegistredAchievements", jsonData);
        SPlayerPrefs.Save();

	}

    /// <summary>
    /// Lighter refresh for slots 0 and 1 only, with the same load, fold and save steps as Start;
    /// the other slots keep their last values.
    /// </summary>
    public void RecalculateAchivData()
    {
        // read json and get string
        string savedData = SPlayerPrefs.GetString("RegistredAchievements", null);
        if (savedData != null)
        {
            AchievementManager.registredEventsById = JsonUtility.FromJson<SerializedEventsForAchievements>(savedData);

        }
        else
        {
            // new one, cupusing created from zero
            AchievementManager.registredEventsById.registredEvents = new int[AchievementManager.size];
        }

        // recalculate records in info panel
        if (achievements[0] != null)
        {
            achievements[0].SetNewCurrentAmount(Preferences.GetGold());
        }
        if (achievements[1] != null)
        {
            achievements[1].SetNewCurrentAmount(achievements[1].currentNum + registredEventsById.registredEvents[1]);
            registredEventsById.registredEvents[1] = 0;
        }
        // save achievments statistics
        string jsonData = JsonUtility.ToJson(AchievementManager.registredEventsById);
        SPlayerPrefs.SetString("RegistredAchievements", jsonData);
        SPlayerPrefs.Save();
    }

    public void RecalculateNotification()
    {

        int readyCount = 0;
        // Null slots are ignored; the badges show when at least one item is ready, and otherwise
        // the text is set to "0" and both badges are hidden.
        for (int i = 0; i < achievements.Length; i++)
        {
            if (achievements[i] != null)
            {
                if (achievements[i].IsReadyToGet)
                {
                    readyCount++;
                }
            }
        }

        if (readyCount > 0)
        {
            notification2.SetActive(true);
            notification.SetActive(true);
            numOfReadyAchievs.text = string.Empty + readyCount;
        }
        else
        {
            numOfReadyAchievs.text = "0";
            notification.SetActive(false);
            notification2.SetActive(false);
        }
    }

    /// <summary>
    /// Reads and writes storage rather than the static cache, so it works with no manager in the
    /// scene; the cache picks up the new counts on the next Start or RecalculateAchivData. When
    /// nothing is stored, the array length comes from size, so id must be below the achievement
    /// count of the last started manager. Example: a stored [0,2,0] with id 1 saves [0,3,0].
    /// </summary>
    public static void RegisterNewEventById(int id)
    {
        SerializedEventsForAchievements newObj = new SerializedEventsForAchievements();
        string savedData = SPlayerPrefs.GetString("RegistredAchievements", null);
        if (savedData != null)
        {
            newObj = JsonUtility.FromJson<SerializedEventsForAchievements>(savedData);
        }
        else
        {
            // new one, cupusing created from zero
            newObj.registredEvents = new int[AchievementManager.size];
        }

        newObj.registredEvents[id]++;

        string jsonData = JsonUtility.ToJson(newObj);
        SPlayerPrefs.SetString("RegistredAchievements", jsonData);
        SPlayerPrefs.Save();
    }

	public void OpenAchievementLabel(){
		// Shown before the search so the items inside it are active and found by
		// FindObjectsOfType.
		GUILabel.SetActive(true);

        this.RecalculateNotification();
        
		AchievementItem[] _achiev = FindObjectsOfType (typeof(AchievementItem)) as AchievementItem[];

		foreach (AchievementItem _item in _achiev) {
			_item.RenewLabel ();
		} 
	}

	public void CloseAchievementLabel(){
        this.RecalculateNotification();
		GUILabel.SetActive(false);
	}

}
