/*
 * At start, reads a saved integer keyed by the scene name, defaulting to zero.
 */
using UnityEngine;
public class SkipButton : MonoBehaviour {
    public string SceneName;

    // Use this for initialization
    void Start () {
       
        int skip = PlayerPrefs.GetInt(SceneName, 0);
        if (skip == 0)
        {
        }
	}

}
