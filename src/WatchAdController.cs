/*
 * Shows a blocking rewarded-ad offer. InitActivity darkens the screen and closes the offer at once
 * when there is no internet. A finished ad grants two spells, refreshes the level labels when a
 * level is loaded, and closes the offer.
 */
using UnityEngine;

public class WatchAdController : MonoBehaviour {

    public GameObject WatchAdParent, BlackScreen;
	// Use this for initialization

	public static WatchAdController current;

	void Start () {
		current = this;
	}
    
    //кнопка закрыть не помню зачем
    public void CloseAdLabel()
    {
        WatchAdParent.SetActive(false);
        BlackScreen.SetActive(false);
    }

   public void InitActivity()
    {
        BlackScreen.SetActive(true);
        if (Application.internetReachability == NetworkReachability.NotReachable)//скрипт проверки интернета
        {
            CloseAdLabel();
        }
    }

    public void WatchAd()
    {
        Ads.RewardedAd.Show(getReward);
    }

    /// <summary>
    /// An unfinished ad leaves the offer open.
    /// </summary>
    void getReward(bool isFinished)
    {
        if (isFinished)
        {
			Preferences.AddSpell (2);
			if (LevelController.current != null) {
				LevelController.current.renewLabels ();
	        }
	        CloseAdLabel();
        }
    }

}
