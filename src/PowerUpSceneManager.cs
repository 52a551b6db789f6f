/*
 * Runs the power-up choice screen before a level. Start reads the power-up list from the
 * InfoPowerUp preference, shows each power's level and cost, and hides Play. ChoosePowerUp stores
 * the index, shows Play and the description, and Update enlarges that card while shrinking the
 * others. Play charges the cost in spells, then either starts the level with the power or, before
 * the first cutscene, stores the power and plays the cutscene. The spell and gold labels refresh
 * every physics step.
 */
using UnityEngine;
using UnityEngine.UI;

public class PowerUpSceneManager : MonoBehaviour {
    
	public GameObject WatchAD;
	public ButtonControle but;
	public Text text;
	public Text goldText;

    public RectTransform left;
    public RectTransform center;
    public RectTransform right;

    public Text description;

    public Text invLevel;
    public Text invPrice;

    public Text breakLevel;
    public Text breakPrice;

    public Text healLevel;
    public Text healPrice;

    public GameObject PlayButton;

    public static PowerUpSceneManager current;

	/// <summary>
	/// Indices 0, 1 and 2 match the left, center and right cards and the inv, break and heal
	/// labels. Start replaces this array with the parsed one, which needs at least three entries.
	/// </summary>
	private PowerUp[] powerUPs = new PowerUp[3];
    /// <summary>
    /// -1 means nothing is chosen yet. Play rejects any value outside 0 to 2.
    /// </summary>
    private int currentChosenPower = -1;

    private Vector3 oldScale = new Vector3(1.8f, 1.8f, 1f);
    private Vector3 newScale = new Vector3(1.85f, 1.85f, 1f);
    private float speed = 4f;

    void Awake(){
        current = this;
    }

    public void MakePlayAvailable() {
        PlayButton.SetActive(true);
    }

    void Start () {
        FindObjectOfType<ControllsPopup>().OpenSettings();
		text.text = string.Empty + Preferences.GetSpells ();
		goldText.text = string.Empty + Preferences.GetGold ();
		string json = PlayerPrefs.GetString ("InfoPowerUp", null);
		PowerUpCollection powerUPcoll = JsonUtility.FromJson<PowerUpCollection>(json);
        PlayButton.SetActive(false);
        powerUPs = powerUPcoll.powerUps;
        invLevel.text = string.Empty + powerUPs[0].level;
        // The cost shown and charged is price plus level; for example, price 10 at level 2 costs
        // 12 spells.
        invPrice.text = string.Empty + (powerUPs[0].price + powerUPs[0].level);
        
        breakLevel.text = string.Empty + powerUPs[1].level;
        breakPrice.text = string.Empty + (powerUPs[1].price + powerUPs[1].level);

        healLevel.text = string.Empty + powerUPs[2].level;
        healPrice.text = string.Empty + (powerUPs[2].price + powerUPs[2].level);

    }

    void FixedUpdate() {
		text.text = string.Empty + Preferences.GetSpells ();
		goldText.text = string.Empty + Preferences.GetGold ();
    }

    public void ChoosePowerUp(int power) {
        currentChosenPower = power;
        MakePlayAvailable();
        if (PlayerPrefs.GetString("Language").Equals("RUS")) {
            description.text = powerUPs[currentChosenPower].rusdescription;
        } else {
            description.text = powerUPs[currentChosenPower].description;
        }
    }

    /// <summary>
    /// Each frame moves the chosen card toward 1.85 scale and the other two toward 1.8, closing 4 ×
    /// deltaTime of the gap. With -1, no case matches and nothing moves.
    /// </summary>
    void Update() {
        switch (currentChosenPower)
        {
            case 0:
                left.transform.localScale = Vector3.Lerp(left.transform.localScale, newScale, speed * Time.deltaTime);
                center.transform.localScale = Vector3.Lerp(center.transform.localScale, oldScale, speed * Time.deltaTime);
                right.transform.localScale = Vector3.Lerp(right.transform.localScale, oldScale, speed * Time.deltaTime);
                break;
            case 1:
                center.transform.localScale = Vector3.Lerp(center.transform.localScale, newScale, speed * Time.deltaTime);
                left.transform.localScale = Vector3.Lerp(left.transform.localScale, oldScale, speed * Time.deltaTime);
                right.transform.localScale = Vector3.Lerp(right.transform.localScale, oldScale, speed * Time.deltaTime);
                break;
            case 2:
                right.transform.localScale = Vector3.Lerp(right.transform.localScale, newScale, speed * Time.deltaTime);
                left.transform.localScale = Vector3.Lerp(left.transform.localScale, oldScale, speed * Time.deltaTime);
                center.transform.localScale = Vector3.Lerp(center.transform.localScale, oldScale, speed * Time.deltaTime);
                break;
        }
    }

	public void Play(){
        if (currentChosenPower < 0 || currentChosenPower > 2) {
            if (PlayerPrefs.GetString("Language").Equals("RUS")) {
                description.text = "выберите одну из способностей";
            } else {
                description.text = "YOU MUST BUY ONE OF THE POWER-UPS";
            }
        }
        else if (powerUPs[currentChosenPower].price + powerUPs[currentChosenPower].level <= Preferences.GetSpells())
        {
            // The cost is taken by adding its negative, before either branch, so the first-time
            // cutscene path pays too. In that path, Preferences keeps the chosen power for after
            // the cutscene.
            Preferences.AddSpell(-(powerUPs[currentChosenPower].price + powerUPs[currentChosenPower].level));
            if (CheckPlayCutScene.IsCutscenePlayedBefore())
            {
                but.SelectPowerAndGo(currentChosenPower);
            } else
            {
                Preferences.SetSpecialPower(currentChosenPower);
                CheckPlayCutScene.PlayCutscene();
            }
            
        }
        else if(powerUPs[currentChosenPower].price + powerUPs[currentChosenPower].level >= Preferences.GetSpells()){
            if (PlayerPrefs.GetString("Language").Equals("RUS")) {
                description.text = "недостаточно эликсиров";
            } else {
                description.text = "YOU don't have ENOUGH SPELLS";
            }
		}
    }
}
