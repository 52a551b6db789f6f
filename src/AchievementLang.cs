/*
 * Refreshes the header and description language of every listed achievement item.
 */
using UnityEngine;

public class AchievementLang : MonoBehaviour {

    public AchievementItem[] items;

	public void ChangeLangs() {
        for (int i=0; i < items.Length; ++i)
        {
            items[i].RenewLangs();
        }
    }

}
