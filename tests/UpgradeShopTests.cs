/*
 * Checks the power-up shop: prices paid in spells, a gold threshold shown as ingots, one level per
 * press and a cap at level 5. Shop loads the launch scene, then rewrites the saved InfoPowerUp
 * JSON and the currencies. It then loads a wired shop and selects the power. Powers rereads that
 * JSON, so each assert sees what was saved.
 */
using UnityEngine;
using Xunit;

public class UpgradeShopTests : GameTest {
	static PowerUp[] Powers() {
		return JsonUtility.FromJson<PowerUpCollection>(PlayerPrefs.GetString("InfoPowerUp")).powerUps;
	}

	/// <summary>After the first launch's save: sets a power's level, the spells and gold, then opens the shop on that power.</summary>
	static ShopAndUpgradeController Shop(int power = 0, int level = 1, int spells = 50, int gold = 0) {
		Load(Scenes.Launch);
		var powers = new PowerUpCollection { powerUps = Powers() };
		powers.powerUps[power].level = level;
		PlayerPrefs.SetString("InfoPowerUp", JsonUtility.ToJson(powers));
		// The tests take the launch save to hold 50 spells, so only the difference is added;
		// spells = 100 adds 50.
		Preferences.AddSpell(spells - 50);
		Preferences.AddGold(gold);
		ShopAndUpgradeController shop = null;
		Load(() => shop = Ui.Wire(Scenes.Add<ShopAndUpgradeController>("Shop")));
		shop.ChoosePowerToUpgrade(power);
		return shop;
	}

	[Fact]
	public void UpgradeRaisesThePowerLevelForSpellsAndSavesIt() {
		var shop = Shop();
		// The two points are set apart so that the cursor's return to left after the upgrade can
		// be seen.
		shop.left.transform.position = new Vector3(0, 1, 0);
		shop.right.transform.position = Vector3.one;
		Assert.Equal("INVULNERABILITY 1", shop.nameOfPowerUp.text);
		// The level 1 price of 35 leaves 50 - 35 = 15 spells; level 2 then shows 60 spells and 30
		// ingots.
		Assert.Equal("35", shop.priceToUpgrade.text);
		shop.UpgdradePower();
		Engine.Frame();
		Assert.Equal(2, Powers()[0].level);
		Assert.Equal(15, Preferences.GetSpells());
		Assert.Equal("15", shop.text.text);
		Assert.Equal("INVULNERABILITY 2", shop.nameOfPowerUp.text);
		Assert.Equal("60", shop.priceToUpgrade.text);
		Assert.Equal("30", shop.ingotsToUpgrade.text);
		Assert.Equal(shop.left.transform.position, shop.cursor.transform.position);
	}

	[Fact]
	public void IngotsGateTheUpgradeButOnlySpellsArePaid() {
		// Power 1 at level 2 costs 70 spells, but 29 gold is one short of the 30-ingot threshold.
		var shop = Shop(1, 2, 100, 29);
		shop.UpgdradePower();
		Assert.Equal("YOU CAN'T AFFORD IT", shop.description.text);
		Assert.Equal(2, Powers()[1].level);
		Assert.Equal(100, Preferences.GetSpells());

		// At 30 gold the upgrade passes: spells go 100 - 70 = 30 and gold stays at 30.
		Preferences.AddGold(1);
		shop.UpgdradePower();
		Assert.Equal(3, Powers()[1].level);
		Assert.Equal(30, Preferences.GetSpells());
		Assert.Equal(30, Preferences.GetGold());
	}

	[Fact]
	public void OnePressRaisesOneLevelAndLevelFiveIsMax() {
		// Prices of 200 and 250 take spells from 1000 to 800 to 550; at level 5 the price and
		// button are hidden and a further press charges nothing.
		var shop = Shop(2, 3, 1000, 100);
		shop.UpgdradePower();
		Assert.Equal(4, Powers()[2].level);
		Assert.Equal(800, Preferences.GetSpells());
		shop.UpgdradePower();
		Assert.Equal(5, Powers()[2].level);
		Assert.Equal("RESTORE HEALTH MAX", shop.nameOfPowerUp.text);
		Assert.False(shop.upgButton.activeSelf || shop.PriceText.activeSelf);
		shop.UpgdradePower();
		Assert.Equal(550, Preferences.GetSpells());
	}
}
