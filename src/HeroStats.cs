using UnityEngine;

/// <summary>
/// The hero's full health for the level: 3 hearts, or 4 once the fourth heart is opened.
/// </summary>
public class HeroStats : MonoBehaviour {

    [HideInInspector]
    public int Health = 3;

    public static HeroStats current;

    void Awake()
    {
        current = this;
        Health = IsHeartOpened() ? 4 : 3;
    }

    /// <summary>
    /// The purchases and the first launch write "fourHeart" to plain PlayerPrefs, not SPlayerPrefs.
    /// </summary>
    public static bool IsHeartOpened()
    {
        return PlayerPrefs.GetInt("fourHeart", 0) == 1;
    }
}
