using UnityEngine;

/// <summary>
/// Brings the level's breakable platforms back when the player revives at a checkpoint after a water death.
/// </summary>
public class RenewBrokenPlatform : MonoBehaviour {

    /// <summary>
    /// The breakable platforms of the level, set in the Inspector. A broken one is inactive.
    /// </summary>
    public GameObject[] platforms;

    public static RenewBrokenPlatform current;

    void Awake()
    {
        current = this;
    }

    public void RenewPlatforms()
    {
        foreach (GameObject platform in platforms)
        {
            platform.SetActive(true);
        }
    }
}
