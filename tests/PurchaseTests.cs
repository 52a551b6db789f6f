/*
 * Checks the donate shop, store purchases and their restore, the donate offer on the level map,
 * the rating prompt and the rewarded ad. The tests set store, ad and network state directly
 * through Store.Prices, Store.Paid, RewardedAd.WatchedToEnd and Application.internetReachability.
 * The constructor hooks sceneLoaded so that each loaded scene runs the builder held in scene. Open
 * stores a builder, loads Menu and runs briefly so the built components start. Shop wires
 * BundleDonate, PurchaseManager, DonateButton and the popups by hand, and Map adds level data and
 * the offer on top. No launch save runs here unless Level is called, so spells and gold start at
 * 0.
 */
using System;
using System.Reflection;
using Ads;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class PurchaseTests : GameTest {
	/// <summary>
	/// Builder run by the sceneLoaded handler; while null, a loaded scene gets nothing added.
	/// </summary>
	Action scene;
	PurchaseManager purchases;
	BundleDonate shop;
	DonateButton donate;

	public PurchaseTests() {
		// Registered once per test instance, it runs whatever builder scene holds at the time of
		// each load.
		SceneManager.sceneLoaded += (s, mode) => scene?.Invoke();
	}

	/// <summary>Loads a scene that build makes and runs its Start.</summary>
	void Open(Action build) {
		scene = build;
		SceneManager.LoadScene("Menu");
		// A short run of frames, so the built components have started before the test goes on.
		Engine.Run(0.04f);
	}

	/// <summary>The store, the donate button and the closed donate label with its three bundles.</summary>
	void Shop() {
		purchases = Scenes.Add<PurchaseManager>("Purchases");
		donate = Scenes.Add<DonateButton>("DonateButton");
		donate.gameObject.AddComponent<Button>();
		donate.gameObject.AddComponent<Image>();
		donate.ButtonBundle = donate.gameObject;
		shop = Scenes.Add<BundleDonate>("DonateLabel");
		shop.Set("purch", purchases);
		shop.BlackScreen = Scenes.Obj("BlackScreen");
		// Several Image fields share one object, since the tests read only prices and which
		// objects are active.
		shop.LeftBundle = shop.top = shop.holderPic = shop.pic = shop.holderDesc = shop.buy = Scenes.Add<Image>("Bundle", shop.transform);
		shop.header = shop.text = Scenes.Add<Text>("BundleText", shop.transform);
		shop.priceLeft = Scenes.Add<Text>("PriceAds", shop.transform);
		shop.priceRight = Scenes.Add<Text>("PriceBundle", shop.transform);
		shop.priceNewRight = Scenes.Add<Text>("PriceSuperBundle", shop.transform);
		shop.dona = donate;
		shop.ButtonBundle = donate.gameObject;
		var error = Scenes.Add<ErrorPopup>("ErrorPopup");
		error.BlackScreen = shop.BlackScreen;
		error.gameObject.SetActive(false);
		shop.ErrorPopup = error.gameObject;
		shop.LoadingPopup = Scenes.Obj("LoadingPopup");
		// The label starts closed; OpenLabelDonate or the offer opens it.
		shop.gameObject.SetActive(false);
	}

	static void Finish(int level) {
		// Saves a 30-level DarkCastle record, each level with two chest flags, where only the
		// given level is finished. Indexes are 0-based, so level 11 is index 10.
		var arena = new Arena { levels = new LevelStats[30] };
		for (int i = 0; i < 30; i++) arena.levels[i] = new LevelStats { chest_id = new bool[2], IsLevelFinished = i + 1 == level };
		PlayerPrefs.SetString("DarkCastle", JsonUtility.ToJson(arena));
	}

	void Map() {
		Shop();
		Scenes.Add<LevelDataManager>("LevelData");
		Scenes.Add<DonatePropose>("DonatePropose").donate = shop;
	}

	[Fact]
	public void OpenedShopShowsStorePricesAndAPaidBundleGrantsItsPack() {
		// Prices keyed by product id fill the three labels in order: ads-only, bundle,
		// superbundle.
		Store.Prices["onlyads2"] = "1 $";
		Store.Prices["bundle2"] = "3 $";
		Store.Prices["superbundle2"] = "9 $";
		Open(Shop);
		shop.OpenLabelDonate();
		Engine.Frame();
		Assert.Equal(new[] { "1 $", "3 $", "9 $" }, new[] { shop.priceLeft.text, shop.priceRight.text, shop.priceNewRight.text });
		Store.Paid.Add("bundle2");
		// Index 1 buys bundle2 because it is in Store.Paid. Starting from 0, that gives exactly 5
		// gold, 200 spells and the heart, and closes both the label and the donate button.
		shop.BuyNonConsumable(1);
		Assert.Equal(5, Preferences.GetGold());
		Assert.Equal(200, Preferences.GetSpells());
		Assert.True(HeroStats.IsHeartOpened());
		Assert.False(shop.gameObject.activeSelf);
		Assert.False(donate.gameObject.activeSelf);
	}

	[Fact]
	public void EachBundleButtonBuysItsOwnProductOnlyWhenPaidAndOnceAfterTheMenuIsLoadedAgain() {
		// The menu is loaded and the label opened twice, so the purchases below run after a
		// reload.
		Open(Shop);
		shop.OpenLabelDonate();
		Open(Shop);
		shop.OpenLabelDonate();
		Engine.Frame();
		Store.Paid.Add("onlyads2");
		// Indexes 1 and 2 are not paid yet and grant nothing. Index 0, paid, removes ads and gives
		// no gold, and the label then shows "Bought!". Once superbundle2 is paid, index 2 gives 30
		// gold and 1000 spells.
		shop.BuyNonConsumable(1);
		shop.BuyNonConsumable(2);
		Assert.Equal(0, SPlayerPrefs.GetInt("IsAllPackBought"));
		shop.BuyNonConsumable(0);
		Assert.Equal(1, SPlayerPrefs.GetInt("IsAdsRemoved"));
		Assert.Equal(0, SPlayerPrefs.GetInt("IsAllPackBought"));
		Assert.Equal(0, Preferences.GetGold());
		shop.OpenLabelDonate();
		Assert.Equal("Bought!", shop.priceLeft.text);
		Store.Paid.Add("superbundle2");
		shop.BuyNonConsumable(2);
		Assert.Equal(30, Preferences.GetGold());
		Assert.Equal(1000, Preferences.GetSpells());
	}

	[Fact]
	public void OfferOpensOnceAfterLevel11Or21WithFewSpellsNotOfflineNorWhenAllIsBought() {
		// Level 11 finished, 19 spells and no network: the offer stays closed, and opening the
		// label by hand shows the error popup instead.
		Finish(11);
		Preferences.AddSpell(19);
		Application.internetReachability = NetworkReachability.NotReachable;
		Open(Map);
		Assert.False(shop.gameObject.activeSelf);
		Assert.False(donate.gameObject.activeSelf);
		shop.OpenLabelDonate();
		Assert.True(shop.ErrorPopup.activeSelf);
		Assert.False(shop.gameObject.activeSelf);

		// Online, the offer opens on the next map load and not on the one after.
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Open(Map);
		Assert.True(shop.gameObject.activeSelf);
		Assert.True(donate.gameObject.activeSelf);
		Open(Map);
		Assert.False(shop.gameObject.activeSelf);

		// Finishing level 21 also brings the offer, but not while IsAllPackBought is 1.
		Finish(21);
		SPlayerPrefs.SetInt("IsAllPackBought", 1);
		Open(Map);
		Assert.False(shop.gameObject.activeSelf);
		Assert.False(donate.gameObject.activeSelf);
		SPlayerPrefs.SetInt("IsAllPackBought", 0);
		Open(Map);
		Assert.True(shop.gameObject.activeSelf);
	}

	RestorePurchase restore;
	Button restoreButton;

	void Restore() {
		Shop();
		restore = Scenes.Add<RestorePurchase>("Restore");
		restoreButton = restore.gameObject.AddComponent<Button>();
		restore.gameObject.AddComponent<Image>();
		Scenes.Add<Text>("RestoreText", restore.transform);
		// Assigns the private purch field by name.
		restore.Set("purch", purchases);
	}

	[Fact]
	public void RestoreFollowsWhatTheStoreReportsBoughtAndGrantsEachPackOnce() {
		Open(Restore);
		// Each change to Store.Paid is followed by 0.3 s before the button is read. With nothing
		// paid, restore stays disabled and the donate button shows.
		Engine.Run(0.3f);
		Assert.False(restoreButton.enabled);
		Assert.True(donate.gameObject.activeSelf);
		Store.Paid.Add("onlyads2");
		Engine.Run(0.3f);
		Assert.True(restoreButton.enabled);
		restore.Restore();
		Assert.Equal(1, SPlayerPrefs.GetInt("IsAdsRemoved"));
		Assert.Equal(0, Preferences.GetGold());
		Store.Paid.Add("bundle2");
		Store.Paid.Add("superbundle2");
		Engine.Run(0.3f);
		Assert.True(restoreButton.enabled);
		Assert.False(donate.gameObject.activeSelf);
		// With all three paid the donate button hides. Restoring then gives 30 gold, 1000 spells
		// and the heart, and 0.3 s later the button is disabled again.
		restore.Restore();
		Assert.Equal(30, Preferences.GetGold());
		Assert.Equal(1000, Preferences.GetSpells());
		Assert.True(HeroStats.IsHeartOpened());
		Engine.Run(0.3f);
		Assert.False(restoreButton.enabled);
	}

	static LevelScene Level(string number) {
		// Runs the launch save, then builds and returns the given numbered level.
		Load(Scenes.Launch);
		SceneManager.SetActiveScene(number);
		LevelScene level = null;
		Load(() => level = Scenes.Level());
		return level;
	}

	static RateUsController Rate() {
		var rate = Scenes.Add<RateUsController>("Rate");
		// The texts are children of the label, so hiding rateGUI hides them too.
		var label = (rate.rateGUI = Scenes.Obj("RateLabel", rate.transform)).transform;
		rate.rateGUI.SetActive(false);
		rate.BlackScreen = Scenes.Obj("RateBlackScreen", rate.transform);
		rate.description = Scenes.Add<Text>("Thanks", label);
		rate.descriptionRus = Scenes.Add<Text>("ThanksRus", label);
		rate.description1 = Scenes.Add<Text>("Ask", label);
		rate.description2 = Scenes.Add<Text>("Stars", label);
		rate.description1Rus = Scenes.Add<Text>("AskRus", label);
		return rate;
	}

	[Fact]
	public void FinishingLevel4AsksForARatingOnceAndFiveStarsOpenTheStorePage() {
		Level("4");
		RateUsController rate = null;
		FinishGUIController finish = null;
		Load(() => {
			rate = Rate();
			finish = Scenes.Add<FinishGUIController>("Finish");
			finish.WinGUI = Scenes.Obj("WinLabel");
			finish.NextLevelButton = Scenes.Obj("Next");
			finish.spellBar = Scenes.Obj("SpellBar");
			finish.goldBar = Scenes.Obj("GoldBar");
			finish.spellCount = Scenes.Add<Text>("SpellCount");
			finish.goldCount = Scenes.Add<Text>("GoldCount");
			finish.rewardSpell = Scenes.Add<Text>("RewardSpell");
			finish.spell1 = finish.spell2 = finish.spell3 = Scenes.Add<Image>("SpellIcon");
		});
		// Finishing level 4 opens the rating with time stopped. Five stars opens the store page
		// and closes the rating, and a second finish does not ask again.
		finish.OpenWinMenu();
		Assert.True(rate.rateGUI.activeSelf);
		Assert.Equal(0, Time.timeScale);
		rate.Rate5();
		Assert.Equal("https://play.google.com/store/apps/details?id=com.example.app", Application.openedURL);
		Assert.False(rate.rateGUI.activeSelf);
		finish.OpenWinMenu();
		Assert.False(rate.rateGUI.activeSelf);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void LowRatingThanksInTheLanguageAndClosesAfterOneRealSecondWhilePaused() {
		PlayerPrefs.SetString("Language", "RUS");
		RateUsController rate = null;
		Load(() => rate = Rate());
		rate.OpenRate();
		// A low rating shows the Russian thanks text, since Language is RUS, and hides the other
		// prompts. The label is still open at 0.9 s and closed by 1.1 s even with time stopped,
		// and then time runs again.
		rate.Rate14();
		Assert.Equal("Спасибо за отзыв!", rate.descriptionRus.text);
		Assert.False(rate.description1.enabled || rate.description2.enabled || rate.description1Rus.enabled);
		Engine.Run(0.9f);
		Assert.True(rate.rateGUI.activeSelf);
		Engine.Run(0.2f);
		Assert.False(rate.rateGUI.activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	static WatchAdController WatchAdLabel() {
		var ad = Scenes.Add<WatchAdController>("WatchAd");
		ad.WatchAdParent = Scenes.Obj("WatchAdLabel", ad.transform);
		ad.BlackScreen = Scenes.Obj("BlackScreen", ad.transform);
		ad.BlackScreen.SetActive(false);
		return ad;
	}

	[Fact]
	public void AdWatchedToTheEndPaysTwoSpellsAndRefreshesTheLevelCounter() {
		var level = Level("3");
		WatchAdController ad = null;
		Load(() => ad = WatchAdLabel());
		// InitActivity shows the black screen. A full watch pays 2 spells on top of the launch's
		// 50, giving 52, updates the level text and closes both panels.
		ad.InitActivity();
		Assert.True(ad.BlackScreen.activeSelf);
		RewardedAd.WatchedToEnd = true;
		ad.WatchAd();
		Assert.Equal(52, Preferences.GetSpells());
		Assert.Equal("52", level.controller.text.text);
		Assert.False(ad.WatchAdParent.activeSelf);
		Assert.False(ad.BlackScreen.activeSelf);
	}

	[Fact]
	public void AdStoppedEarlyOrATestAdPaysNothingAndOfflineClosesThePanel() {
		WatchAdController ad = null;
		Load(() => ad = WatchAdLabel());
		ad.InitActivity();
		// Without WatchedToEnd the panel stays open, and an ad shown through TempAds pays nothing
		// even when watched to the end.
		ad.WatchAd();
		Assert.True(ad.WatchAdParent.activeSelf);
		RewardedAd.WatchedToEnd = true;
		Scenes.Add<TempAds>("TempAds").ShowAds();
		Assert.Equal(0, Preferences.GetSpells());

		// Offline, InitActivity leaves both the panel and the black screen hidden.
		Application.internetReachability = NetworkReachability.NotReachable;
		ad.InitActivity();
		Assert.False(ad.BlackScreen.activeSelf);
		Assert.False(ad.WatchAdParent.activeSelf);
	}
}
