/*
 * When the scene starts, offers the donation panel at most once at each of two progress points:
 * after level 11 with fewer than 20 spells, and after level 21 with fewer than 30. Each offer sets
 * its own preference flag so it is not shown again. Nothing happens when the all-pack flag is set,
 * the network is unreachable, or LevelDataManager.current is null.
 */
using UnityEngine;

public class DonatePropose : MonoBehaviour {

    public BundleDonate donate;

	void Start () {
        //Not Enough Spells
        if (SPlayerPrefs.GetInt("IsAllPackBought", 0) == 1 || Application.internetReachability == NetworkReachability.NotReachable)
        {
            return;
        }
        LevelStats CertainLevel = null;
        if (LevelDataManager.current != null)
        {
            CertainLevel = LevelDataManager.current.GetLevel(11);
            if (CertainLevel.IsLevelFinished)
            {
                int numOfSpells = Preferences.GetSpells();
                if (numOfSpells < 20 && PlayerPrefs.GetInt("FirstTimeDonateOpened", 0) == 0)
                {
                    donate.OpenLabelDonate();
                    PlayerPrefs.SetInt("FirstTimeDonateOpened", 1);
                    PlayerPrefs.Save();
                }
            }
            else
            {
                // The level 21 offer is only checked while level 11 is unfinished.
                CertainLevel = null;
                CertainLevel = LevelDataManager.current.GetLevel(21);
                int numOfSpells = Preferences.GetSpells();

                if (CertainLevel.IsLevelFinished && numOfSpells < 30 && PlayerPrefs.GetInt("SecondTimeDonateOpened", 0) == 0)
                {
                    donate.OpenLabelDonate();
                    PlayerPrefs.SetInt("SecondTimeDonateOpened", 1);
                    PlayerPrefs.Save();
                }
            }
        }
    }
}
