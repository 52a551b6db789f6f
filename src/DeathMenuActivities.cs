/*
 * Shows the end-of-run panel with spell and ingot progress read from LevelSuccessHandler.current
 * and pauses the game while it is open. Whenever this object is enabled or disabled, it sets
 * ButtonControle.current.blackScreen to match, so both of these must exist by then.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using UnityEngine.UI;

public class DeathMenuActivities : MonoBehaviour {

	public GameObject deathGUI;

	public GameObject spellBar;
	public GameObject goldBar;
	public Text spellCount;
	public Text goldCount;

    public static DeathMenuActivities current;

    void Awake()
    {
        current = this;
    }
    
	public void OpenDeathMenu() {
		deathGUI.SetActive (true);

        Time.timeScale = 0;

		// The bar width is the collected share.
		spellBar.transform.localScale = new Vector3(LevelSuccessHandler.current.GetCurrentSpells() / LevelSuccessHandler.current.allSpells, 1.0f, 1.0f);
		goldBar.transform.localScale = new Vector3(LevelSuccessHandler.current.GetCurrentIngots()/LevelSuccessHandler.current.allIngots, 1.0f, 1.0f);

		// The text shows collected over total, such as 3/5.
		spellCount.text = LevelSuccessHandler.current.GetCurrentSpells () + "/" + LevelSuccessHandler.current.allSpells;
		goldCount.text = LevelSuccessHandler.current.GetCurrentIngots () + "/" + LevelSuccessHandler.current.allIngots;
	}

	public void CloseDeathMenu(){
		Time.timeScale = 1;
		deathGUI.SetActive (false);
	}

	public void RestartLevel() {
        // Reloads the active scene by name through ButtonControle.
        ButtonControle.current.Loadscene(SceneManager.GetActiveScene().name);
    }

    void OnEnable()
    {
        ButtonControle.current.blackScreen.SetActive(true);
    }

    void OnDisable()
    {
        ButtonControle.current.blackScreen.SetActive(false);
    }
}
