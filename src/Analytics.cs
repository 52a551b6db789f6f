using UnityEngine;

public class Analytics : MonoBehaviour {
    [HideInInspector]
    public string level;
    [HideInInspector]
    public int levelint;
    [HideInInspector]
    public int revives;

    float temp;
    float time = 5f;

	void Start () {
	
	}
	
	/// <summary>
	/// Copies level data from LevelController every 5 seconds. The first copy happens on the first
	/// frame, because temp starts at 0.
	/// </summary>
	void Update () {
	
        if (temp > 0)
        {
            temp -= Time.deltaTime;
        }
        else
        {
            temp = time;
            level = LevelController.current.LevelAnalyticsString;
            levelint = LevelController.current.LevelAnalytics;
            revives = LevelController.current.RevivesNum;
        }

	}
}
