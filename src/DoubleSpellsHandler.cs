/*
 * Start clears the doublespell flag for the scene. It then marks the offer to be shown with about
 * a 30% chance, but only when nextLevel is not "1" and the network is reachable. OpenGUI and
 * CloseGUI pause and resume the game around the offer panel.
 */
using UnityEngine;

public class DoubleSpellsHandler : MonoBehaviour {

    public static DoubleSpellsHandler current;

	public GameObject BlackScreen;
	public GameObject GUI;

	bool isHaveToBeShown;
	bool isAdsWatched;

    void Awake()
    {
        current = this;   
    }

	void Start () {
		float adChance = Random.value;  
		PlayerPrefs.SetInt ("doublespell", 0);
		PlayerPrefs.Save ();

		if (!PlayerPrefs.GetString ("nextLevel").Equals ("1")) {
			if (Application.internetReachability != NetworkReachability.NotReachable)
			{
				if(adChance < 0.3f) {
					isHaveToBeShown = true;
				}
			}
		}
	}

	public void OpenGUI(){
		Time.timeScale = 0;
		BlackScreen.SetActive (true);
		GUI.SetActive (true);
	}

	public void CloseGUI(){
		Time.timeScale = 1;
		isAdsWatched = true;
		BlackScreen.SetActive (false);
		GUI.SetActive (false);
	}
}
