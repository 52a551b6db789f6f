/*
 * Runs the in-level shop: the player selects items by index, sees each item's price and localized
 * description, and spends spells to buy one and apply its effect. Start derives the first three
 * prices from the power-up data saved as JSON, and marks the chest sold if this level's chest was
 * already bought. SelectStaff stores the index that BuyStaff reads. A successful purchase resets
 * that index to -1, so pressing buy again does nothing until a new selection.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopActivivities : MonoBehaviour
{
    public GameObject ShopGUI;
    public GameObject Cursor;
    public Text descriptShop;
    public string[] descriptions = new string[5];
    public string[] rusdescriptions = new string[5];
    public GameObject[] soldOuts = new GameObject[5];
    public Text price;
    //0 - сфера, 1 - перчатка, 2 - рука, 3 - сердце, 4 - усиление
    private bool[] isSold = new bool[6];
    public GameObject[] positions = new GameObject[5];
    public int[] prices = new int[5];
    private int selectedIndex = -1;
    ///////////////////////////////
    // НИЖЕ ПОКУПКИ "РЕКЛАМЫ"
    public GameObject WatchAD;
    public GameObject BlackScreen;
	////////////////////////////////

	public static ShopActivivities current;

	// Use this for initialization


	void Awake() {
		// Set in Awake so other scripts can reach this shop through current.
		current = this;
	}

    void Start()
    {
		string json = PlayerPrefs.GetString("InfoPowerUp", null);
		PowerUpCollection powersUPCol = JsonUtility.FromJson<PowerUpCollection>(json);
		PowerUp[] powerUPs = powersUPCol.powerUps;

		// The slots map to the saved power-ups in reverse order: slot 0 uses power-up 2 and slot 2
		// uses power-up 0. Each price is the base price plus the level, so a price of 10 at level
		// 3 costs 13. Slots 3 and 4 keep their editor prices.
		prices [0] = powerUPs [2].price + powerUPs [2].level;
		prices [1] = powerUPs [1].price + powerUPs [1].level;
		prices [2] = powerUPs [0].price + powerUPs [0].level;

		// The chest slot's sold state comes from LevelDataManager for this level number, so a
		// bought chest is shown sold out on entry.
		if (LevelDataManager.current.IsChestBought (LevelController.current.GetLevelNum())) {
			isSold [5] = true;
			positions [5].SetActive (false);
			soldOuts [5].SetActive (true);
		}
	}

	public void CloseShop()
	{
        // Restores normal time flow in addition to hiding the shop, the cursor and the blocking
        // screen.
        Time.timeScale = 1;
		Cursor.SetActive(false);
		ShopGUI.SetActive(false);
        BlackScreen.SetActive(false);
	}

	public void EnableProtectionFromClicks()
	{
        BlackScreen.SetActive(true);
    }

	public void BuyStaff()
	{
		switch(selectedIndex)
		{
		// Spells are subtracted by passing a negative amount to AddSpell. The special power stored
		// is 2 here, 1 in case 1 and 0 in case 2, which matches the reversed slot order used for
		// prices in Start.
		case 0:
			if (LevelController.current.GetSpells() >= prices[selectedIndex] && !isSold[selectedIndex]) {
				LevelController.current.AddSpell (-prices [selectedIndex]);
				isSold [selectedIndex] = true;
				positions [selectedIndex].SetActive (false);
				soldOuts [selectedIndex].SetActive (true);
				Cursor.SetActive (false);
				selectedIndex = -1;
				Preferences.SetSpecialPower (2);
				LevelController.current.ChangeSpecialPower ();
			} else if(!isSold [selectedIndex])
				descriptShop.text = "You Cant Afford That";
			break;
		case 1:
			if (LevelController.current.GetSpells() >= prices[selectedIndex] && !isSold[selectedIndex]) {
				LevelController.current.AddSpell (-prices [selectedIndex]);
				isSold [selectedIndex] = true;
				positions [selectedIndex].SetActive (false);
				soldOuts [selectedIndex].SetActive (true);
				Cursor.SetActive (false);
				selectedIndex = -1;
				Preferences.SetSpecialPower (1);
				LevelController.current.ChangeSpecialPower ();
			} else if(!isSold [selectedIndex])
				descriptShop.text = "You Cant Afford That";
			break;
		case 2:
			if (LevelController.current.GetSpells() >= prices[selectedIndex] && !isSold[selectedIndex]) {
				LevelController.current.AddSpell (-prices [selectedIndex]);
				isSold [selectedIndex] = true;
				positions [selectedIndex].SetActive (false);
				soldOuts [selectedIndex].SetActive (true);
				Cursor.SetActive (false);
				selectedIndex = -1;
				Preferences.SetSpecialPower (0);
				LevelController.current.ChangeSpecialPower ();
			} else if(!isSold [selectedIndex])
				descriptShop.text = "You Cant Afford That";
			break;
		case 3:
			if (LevelController.current.GetSpells() >= prices[selectedIndex] && !isSold[selectedIndex]) {
				LevelController.current.AddSpell (-prices [selectedIndex]);
				isSold [selectedIndex] = true;
				positions [selectedIndex].SetActive (false);
				soldOuts [selectedIndex].SetActive (true);
				Cursor.SetActive (false);
				selectedIndex = -1;
				// The spells are spent even when lives are already full; a life is added only
				// while lives are below the hero's Health.
				if (LevelController.current.lifes.GetValue () < HeroStats.current.Health) {
					LevelController.current.restoreOneLife ();
					LevelController.current.lifes++;
				} 
			} else if(!isSold [selectedIndex])
				descriptShop.text = "You Cant Afford That";
			break;
		case 4:
			if (LevelController.current.GetSpells() >= prices[selectedIndex] && !isSold[selectedIndex]) {
				LevelController.current.AddSpell (-prices [selectedIndex]);
				isSold [selectedIndex] = true;
				positions [selectedIndex].SetActive (false);
				soldOuts [selectedIndex].SetActive (true);
				Cursor.SetActive (false);
				selectedIndex = -1;
				// The extra power is granted only while the current amount is below the level of
				// the currently selected special power.
				if (LevelController.current.power < LevelController.current.powerUPs [Preferences.GetSpecialPower ()].level) {
					LevelController.current.IncreaseAmountOfPower (1);
				}
			} else if(!isSold [selectedIndex])
				descriptShop.text = "You Cant Afford That";
			break;
		case 5:
			if (LevelController.current.GetSpells() >= prices[selectedIndex] && !isSold[selectedIndex]) {
				LevelController.current.AddSpell (-prices [selectedIndex]);
				isSold [selectedIndex] = true;
				positions [selectedIndex].SetActive (false);
				soldOuts [selectedIndex].SetActive (true);
				Cursor.SetActive (false);
				selectedIndex = -1;
				LevelController.current.AddGold (1);
				LevelDataManager.current.BuyChest (LevelController.current.GetLevelNum ());
			} else if(!isSold [selectedIndex])
				descriptShop.text = "You Cant Afford That";
			break;
		}
    }

	public void SelectStaff(int index)
	{
		// Sold items ignore clicks. Any language value other than RUS, including a missing key,
		// shows the English description.
		if (!isSold [index]) {
			Cursor.SetActive (true);
			selectedIndex = index;
			
			if (PlayerPrefs.GetString ("Language").Equals ("RUS")) {
				descriptShop.text = rusdescriptions [selectedIndex];
			} else {
				descriptShop.text = descriptions [selectedIndex];
			}
			price.text = "" + prices [selectedIndex];
			Cursor.transform.position = positions [selectedIndex].transform.position;
		}
	}
}
