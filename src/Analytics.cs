using UnityEngine;

public class Analytics : MonoBehaviour {
    [HideInInspector]
    public string level;
    [HideInInspector]
    public int levelint;
    [HideInInspector]
    public int revives;

    float timeLeft;
    float copyPeriod = 5f;

	void Start () {
	
	}
	
	/// <summary>
	/// Copies level data from LevelController every 5 seconds. The first copy happens on the first
	/// frame, because timeLeft starts at 0.
	/// </summary>
	void Update () {
	
        if (timeLeft > 0)
        {
            timeLeft -= Time.deltaTime;
        }
        else
        {
            timeLeft = copyPeriod;
            level = LevelController.current.LevelAnalyticsString;
            levelint = LevelController.current.LevelAnalytics;
            revives = LevelController.current.RevivesNum;
        }

	}
}
