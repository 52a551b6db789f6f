/*
 * Shows three persistent power-ups and upgrades them outside levels. Start loads the power-up
 * array from the InfoPowerUp JSON in PlayerPrefs; upgrades change that working copy and write it
 * back. ChoosePowerToUpgrade fills in the name and next-level cost for the selected power-up.
 * Update repeats that call and the currency refresh every frame and moves the cursor to the
 * matching slot. UpgdradePower checks the player's spells and gold against the next level's costs,
 * raises the level, and saves the whole array back as JSON.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopAndUpgradeController : MonoBehaviour {


    /// <summary>
    /// SpellLabel, PriceText and upgButton are shown only while the selected power-up is below
    /// level 5.
    /// </summary>
    public GameObject GUI, SpellLabel, PriceText, cursor, upgButton;
    public Text nameOfPowerUp, priceToUpgrade, ingotsToUpgrade;
    /// <summary>
    /// left, center and right mark the cursor positions for power-ups 0, 1 and 2.
    /// </summary>
    public GameObject left, center, right;
    public Text text, goldText;
    public Text description;
    /// <summary>
    /// Holds the index, 0 to 2, of the selected power-up; it starts at 0, and Start selects 0 again
    /// explicitly.
    /// </summary>
    int chosenPowerUp;

	private Vector3 oldScale = new Vector3(1f, 1f, 1f);
	private Vector3 newScale = new Vector3(1.2f, 1.2f, 1f);
	private float speed = 4.0f;
    

    /// <summary>
    /// Replaced in Start by the deserialized array. The three slots are read by index 0 to 2, so
    /// the saved JSON must hold at least three power-ups.
    /// </summary>
    PowerUp[] powerUPs = new PowerUp[3];

    /// <summary>
    /// Both start at -1 and take the next level's spell and ingot cost whenever
    /// ChoosePowerToUpgrade finds a level from 1 to 4.
    /// </summary>
    int price = -1;
    int neededIngots = -1;
    // Use this for initialization

    void Start () {
        // The power-up data is read from the InfoPowerUp key, the same key UpgdradePower writes
        // back.
        string json = PlayerPrefs.GetString("InfoPowerUp",null);
        PowerUpCollection powersUPCol = JsonUtility.FromJson<PowerUpCollection>(json);
        powerUPs = powersUPCol.powerUps;

        // ChoosePowerToUpgrade reads powerUPs, so the JSON must be loaded before this point.
        RenewValues();

		ChoosePowerToUpgrade (0);

    }

    /// <summary>
    /// Copies the current spell and gold totals from Preferences into the two labels; runs after
    /// purchases and every frame.
    /// </summary>
    public void RenewValues()
    {
        text.text = "" + Preferences.GetSpells();
        goldText.text = "" + Preferences.GetGold();
    }

    /// <summary>
    /// Each case does the same work for one power-up: it sets a localized name with the level, then
    /// shows either the cost of the next level or, at level 5 or above, MAX with the cost widgets
    /// hidden.
    /// </summary>
    public void ChoosePowerToUpgrade(int power)
    {
        chosenPowerUp = power;
        switch (chosenPowerUp)
        {
            case 0:
                // Any language value other than RUS, including a missing key, uses the English
                // name.
                if (!PlayerPrefs.GetString("Language").Equals("RUS"))
                {
                    // The displayed level comes straight from the saved data, for example
                    // INVULNERABILITY 3.
                    nameOfPowerUp.text = "INVULNERABILITY " + powerUPs[0].level;
                }
                else
                {
                    nameOfPowerUp.text = "НЕУЯЗВИМОСТЬ " + powerUPs[0].level;
                }

                // Only levels 1 to 4 match a cost branch. Example: at level 2 the labels show
                // priceToLevel3 and ingotToLevel3. A level below 1 matches no branch, so the
                // previous cost texts remain while the widgets are still shown.
                if (powerUPs[chosenPowerUp].level < 5)
                {
                    if (powerUPs[chosenPowerUp].level == 1)
                    {
                        priceToUpgrade.text = "" + powerUPs[0].priceToLevel2;
                        ingotsToUpgrade.text = "" + powerUPs[0].ingotToLevel2;
                        price = powerUPs[0].priceToLevel2;
                        neededIngots = powerUPs[0].ingotToLevel2;
                    }
                    if (powerUPs[chosenPowerUp].level == 2)
                    {
                        priceToUpgrade.text = "" + powerUPs[0].priceToLevel3;
                        ingotsToUpgrade.text = "" + powerUPs[0].ingotToLevel3;
                        price = powerUPs[0].priceToLevel3;
                        neededIngots = powerUPs[0].ingotToLevel3;
                    }
                    if (powerUPs[chosenPowerUp].level == 3)
                    {
                        priceToUpgrade.text = "" + powerUPs[0].priceToLevel4;
                        ingotsToUpgrade.text = "" + powerUPs[0].ingotToLevel4;
                        price = powerUPs[0].priceToLevel4;
                        neededIngots = powerUPs[0].ingotToLevel4;
                    }
                    if (powerUPs[chosenPowerUp].level == 4)
                    {
                        priceToUpgrade.text = "" + powerUPs[0].priceToLevel5;
                        ingotsToUpgrade.text = "" + powerUPs[0].ingotToLevel5;
                        price = powerUPs[0].priceToLevel5;
                        neededIngots = powerUPs[0].ingotToLevel5;
                    }
                    // These three widgets are turned on again here because an earlier MAX
                    // selection may have hidden them.
                    SpellLabel.SetActive(true);
                    PriceText.SetActive(true);
                    upgButton.SetActive(true);
                }

                else
                {
                    // At the top level no upgrade is offered: the cost widgets and the button are
                    // hidden, and the price text is emptied so an old cost cannot show.
                    SpellLabel.SetActive(false);
                    PriceText.SetActive(false);
                    upgButton.SetActive(false);
                    priceToUpgrade.text = "";
                    if (!PlayerPrefs.GetString("Language").Equals("RUS"))
                    {
                        nameOfPowerUp.text = "INVULNERABILITY MAX";
                    }
                    else
                    {
                        nameOfPowerUp.text = "НЕУЯЗВИМОСТЬ MAX";
                    }
                }
                
                break;
            // Same steps as case 0 for power-up 1, with its own names.
            case 1:
               if (!PlayerPrefs.GetString("Language").Equals("RUS"))
                {
                    nameOfPowerUp.text = "DESTRUCTION " + powerUPs[1].level;
                }
                else
                {
                    nameOfPowerUp.text = "РАЗРУШЕНИЕ " + powerUPs[1].level;
                }
                if (powerUPs[chosenPowerUp].level < 5)
                {
                    if (powerUPs[chosenPowerUp].level == 1)
                    {
                        priceToUpgrade.text = "" + powerUPs[1].priceToLevel2;
                        ingotsToUpgrade.text = "" + powerUPs[1].ingotToLevel2;
                        price = powerUPs[1].priceToLevel2;
                        neededIngots = powerUPs[1].ingotToLevel2;
                    }
                    if (powerUPs[chosenPowerUp].level == 2)
                    {
                        priceToUpgrade.text = "" + powerUPs[1].priceToLevel3;
                        ingotsToUpgrade.text = "" + powerUPs[1].ingotToLevel3;
                        price = powerUPs[1].priceToLevel3;
                        neededIngots = powerUPs[1].ingotToLevel3;
                    }
                    if (powerUPs[chosenPowerUp].level == 3)
                    {
                        priceToUpgrade.text = "" + powerUPs[1].priceToLevel4;
                        ingotsToUpgrade.text = "" + powerUPs[1].ingotToLevel4;
                        price = powerUPs[1].priceToLevel4;
                        neededIngots = powerUPs[1].ingotToLevel4;
                    }
                    if (powerUPs[chosenPowerUp].level == 4)
                    {
                        priceToUpgrade.text = "" + powerUPs[1].priceToLevel5;
                        ingotsToUpgrade.text = "" + powerUPs[1].ingotToLevel5;
                        price = powerUPs[1].priceToLevel5;
                        neededIngots = powerUPs[1].ingotToLevel5;
                    }
                    SpellLabel.SetActive(true);
                    PriceText.SetActive(true);
                    upgButton.SetActive(true);
                }
                else
                {
                    SpellLabel.SetActive(false);
                    PriceText.SetActive(false);
                    upgButton.SetActive(false);
                    priceToUpgrade.text = "";
                    if (!PlayerPrefs.GetString("Language").Equals("RUS"))
                    {
                        nameOfPowerUp.text = "DESTRUCTION MAX";
                    }
                    else
                    {
                        nameOfPowerUp.text = "РАЗРУШЕНИЕ MAX";
                    }
                }
                
                break;
            case 2:
                if (!PlayerPrefs.GetString("Language").Equals("RUS"))
                {
                    nameOfPowerUp.text = "RESTORE HEALTH " + powerUPs[2].level;
                }
                else
                {
                    nameOfPowerUp.text = "ВОССТАНОВЛЕНИЕ " + powerUPs[2].level;
                }

                if (powerUPs[chosenPowerUp].level < 5)
                {
                    if (powerUPs[chosenPowerUp].level == 1)
                    {
                        priceToUpgrade.text = "" + powerUPs[2].priceToLevel2;
                        ingotsToUpgrade.text = "" + powerUPs[2].ingotToLevel2;
                        price = powerUPs[2].priceToLevel2;
                        neededIngots = powerUPs[2].ingotToLevel2;
                    }
                    if (powerUPs[chosenPowerUp].level == 2)
                    {
                        priceToUpgrade.text = "" + powerUPs[2].priceToLevel3;
                        ingotsToUpgrade.text = "" + powerUPs[2].ingotToLevel3;
                        price = powerUPs[2].priceToLevel3;
                        neededIngots = powerUPs[2].ingotToLevel3;
                    }
                    if (powerUPs[chosenPowerUp].level == 3)
                    {
                        priceToUpgrade.text = "" + powerUPs[2].priceToLevel4;
                        ingotsToUpgrade.text = "" + powerUPs[2].ingotToLevel4;
                        price = powerUPs[2].priceToLevel4;
                        neededIngots = powerUPs[2].ingotToLevel4;
                    }
                    if (powerUPs[chosenPowerUp].level == 4)
                    {
                        priceToUpgrade.text = "" + powerUPs[2].priceToLevel5;
                        ingotsToUpgrade.text = "" + powerUPs[2].ingotToLevel5;
                        price = powerUPs[2].priceToLevel5;
                        neededIngots = powerUPs[2].ingotToLevel5;
                    }
                    SpellLabel.SetActive(true);
                    PriceText.SetActive(true);
                    upgButton.SetActive(true);
                }
                else
                {
                    SpellLabel.SetActive(false);
                    PriceText.SetActive(false);
                    upgButton.SetActive(false);
                    priceToUpgrade.text = "";
                    if (!PlayerPrefs.GetString("Language").Equals("RUS"))
                    {
                        nameOfPowerUp.text = "RESTORE HEALTH MAX";
                    }
                    else
                    {
                        nameOfPowerUp.text = "ВОССТАНОВЛЕНИЕ MAX";
                    }
                }
                
                break;
        }
     }

    /// <summary>
    /// The level checks run from 4 down to 1 so that a level raised in one block cannot match a
    /// later block; each call upgrades at most one level. A power-up at level 5 matches no block,
    /// and nothing happens.
    /// </summary>
    public void UpgdradePower()
    {
        if (chosenPowerUp > -1)
        {
            if (powerUPs[chosenPowerUp].level == 4)
            {
                
                // Spells must cover the price, and gold must cover the ingot count. The gold test
                // is written as a difference: gold 3 and ingotToLevel5 2 give 1, which passes.
                if (Preferences.GetSpells() >= powerUPs[chosenPowerUp].priceToLevel5 && Preferences.GetGold() - powerUPs[chosenPowerUp].ingotToLevel5 >= 0)
                {
                    Preferences.AddSpell(-powerUPs[chosenPowerUp].priceToLevel5);
                    // Setting the level before ChoosePowerToUpgrade makes the panel show the next
                    // tier's cost, or MAX after reaching 5.
                    powerUPs[chosenPowerUp].level = 5;
                    // The changed working array is wrapped in a new collection, the labels are
                    // refreshed, and the JSON is saved under InfoPowerUp so the next Start loads
                    // the new level.
                    PowerUpCollection powersUPCol = new PowerUpCollection();
                    powersUPCol.powerUps = powerUPs;
                    ChoosePowerToUpgrade(chosenPowerUp);
                    string json = JsonUtility.ToJson(powersUPCol);
                    PlayerPrefs.SetString("InfoPowerUp", json);
                    PlayerPrefs.Save();
                    
                    // Shows the reduced spell total right after the purchase.
                    RenewValues();
                }
                else
                {
                    // The message goes to the description text, which ChoosePowerToUpgrade does
                    // not overwrite, so it stays until something else changes it.
                    if (!PlayerPrefs.GetString("Language").Equals("RUS"))
                    {
                        description.text = "YOU CAN'T AFFORD IT";
                    }
                    else
                    {
                        description.text = "НЕДОСТАТОЧНО СРЕДСТВ";
                    }
                }
                    

            }
            // Level 3 to 4: same checks and save steps, using the level 4 costs.
            if (powerUPs[chosenPowerUp].level == 3)
            {
                if (Preferences.GetSpells() >= powerUPs[chosenPowerUp].priceToLevel4 && Preferences.GetGold() - powerUPs[chosenPowerUp].ingotToLevel4 >= 0)
                {
                    Preferences.AddSpell(-powerUPs[chosenPowerUp].priceToLevel4);
                    powerUPs[chosenPowerUp].level = 4;
                    PowerUpCollection powersUPCol = new PowerUpCollection();
                    powersUPCol.powerUps = powerUPs;
                    ChoosePowerToUpgrade(chosenPowerUp);
                    string json = JsonUtility.ToJson(powersUPCol);
                    PlayerPrefs.SetString("InfoPowerUp", json);
                    PlayerPrefs.Save();
                    
                    RenewValues();
                }
                else
                {
                    if (!PlayerPrefs.GetString("Language").Equals("RUS"))
                    {
                        description.text = "YOU CAN'T AFFORD IT";
                    }
                    else
                    {
                        description.text = "НЕДОСТАТОЧНО СРЕДСТВ";
                    }
                }

            }
            // Level 2 to 3: same steps, using the level 3 costs.
            if (powerUPs[chosenPowerUp].level == 2)
            {
                
                if (Preferences.GetSpells() >= powerUPs[chosenPowerUp].priceToLevel3 && Preferences.GetGold() - powerUPs[chosenPowerUp].ingotToLevel3 >= 0)
                {
                    
                    Preferences.AddSpell(-powerUPs[chosenPowerUp].priceToLevel3);
                    powerUPs[chosenPowerUp].level = 3;
                    PowerUpCollection powersUPCol = new PowerUpCollection();
                    powersUPCol.powerUps = powerUPs;
                    ChoosePowerToUpgrade(chosenPowerUp);
                    string json = JsonUtility.ToJson(powersUPCol);
                    PlayerPrefs.SetString("InfoPowerUp", json);
                    PlayerPrefs.Save();
                    
                    RenewValues();
                }
                else
                {
                    if (!PlayerPrefs.GetString("Language").Equals("RUS"))
                    {
                        description.text = "YOU CAN'T AFFORD IT";
                    }
                    else
                    {
                        description.text = "НЕДОСТАТОЧНО СРЕДСТВ";
                    }
                }
                

            }
            // Level 1 to 2 uses priceToLevel2 and ingotToLevel2.
            if (powerUPs[chosenPowerUp].level == 1)
            {
                
                if (Preferences.GetSpells() >= powerUPs[chosenPowerUp].priceToLevel2 && Preferences.GetGold() - powerUPs[chosenPowerUp].ingotToLevel2 >= 0)
                {
                    Preferences.AddSpell(-powerUPs[chosenPowerUp].priceToLevel2);
                    powerUPs[chosenPowerUp].level = 2;
                    PowerUpCollection powersUPCol = new PowerUpCollection();
                    powersUPCol.powerUps = powerUPs;
                    ChoosePowerToUpgrade(chosenPowerUp);
                    string json = JsonUtility.ToJson(powersUPCol);
                    PlayerPrefs.SetString("InfoPowerUp", json);
                    PlayerPrefs.Save();
                    
                    RenewValues();
                }
                else
                {
                    if (!PlayerPrefs.GetString("Language").Equals("RUS"))
                    {
                        description.text = "YOU CAN'T AFFORD IT";
                    }
                    else
                    {
                        description.text = "НЕДОСТАТОЧНО СРЕДСТВ";
                    }
                }

            }

        }
        
    }

    /// <summary>
    /// Opening refreshes the currency labels right away, before the next Update runs.
    /// </summary>
    public void OpenShop()
    {
        GUI.SetActive(true);
        RenewValues();

    }

    /// <summary>
    /// Only hides the panel; the selected power-up is kept for the next opening.
    /// </summary>
    public void CloseShop()
    {
        GUI.SetActive(false);
    }

	// Update is called once per frame
	void Update () {
        // Refreshing every frame keeps the labels in step with spell, gold and language changes
        // made elsewhere, at the cost of rebuilding the texts each frame.
        RenewValues();
        ChoosePowerToUpgrade(chosenPowerUp);

        // Indices other than 0 to 2 leave the cursor where it was.
        switch (chosenPowerUp)
        {
            case 0:
                cursor.transform.position = left.transform.position;
                break;
            case 1:
                cursor.transform.position = center.transform.position;
                break;
            case 2:
                cursor.transform.position = right.transform.position;
                break;
        }
	}
}
