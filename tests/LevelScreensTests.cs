/*
 * Builds the pause, shop and finish screens of a level by hand and checks how they stop time and
 * music, spend and save counters, and move to the next scene. Each builder only assigns a screen's
 * fields to new objects and hides the screen. It is passed to Play, so the screen is built in the
 * same load as the level. The tests then call the screens' public methods directly and read
 * Time.timeScale, the audio sources, the saved counters and the active scene name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelScreensTests : LevelTest {
	PauseActivities pause;
	AudioSource music;
	ShopActivivities shop;
	FinishGUIController finish;

	/// <summary>The pause screen (hidden) and the level music.</summary>
	void Pause() {
		pause = Scenes.Add<PauseActivities>("Pause");
		// pauseGUI is the pause object itself, so opening and closing the pause shows in its
		// activeSelf.
		pause.pauseGUI = pause.gameObject;
		pause.spellBar = Scenes.Obj("SpellBar");
		pause.goldBar = Scenes.Obj("GoldBar");
		pause.spellCount = Scenes.Add<Text>("SpellCount");
		pause.goldCount = Scenes.Add<Text>("GoldCount");
		pause.Music = Scenes.Add<Image>("Music").gameObject;
		pause.Sound = Scenes.Add<Image>("Sound").gameObject;
		pause.crossedMusic = new Sprite();
		pause.crossedSound = new Sprite();
		pause.gameObject.SetActive(false);
		music = Scenes.Add<AudioSource>("LevelMusic");
		// One clip gives the level music something to play; tests read music.isPlaying.
		music.gameObject.AddComponent<MusicLevelManager>().Clips = new[] { new AudioClip() };
	}

	/// <summary>The shop: slots 0-2 powers, 3 heart, 4 power, 5 chest.</summary>
	void Shop() {
		shop = Scenes.Add<ShopActivivities>("Shop");
		shop.ShopGUI = Scenes.Obj("ShopGUI", shop.transform);
		shop.Cursor = Scenes.Obj("Cursor");
		shop.BlackScreen = Scenes.Obj("ShopBlack");
		shop.descriptShop = Scenes.Add<Text>("Description");
		shop.price = Scenes.Add<Text>("Price");
		shop.descriptions = new[] { "HEAL", "", "", "", "", "CHEST" };
		// Six slots, with positions, soldOuts, descriptions and prices all indexed by slot number.
		shop.positions = new GameObject[6];
		shop.soldOuts = new GameObject[6];
		for (int i = 0; i < 6; i++) {
			shop.positions[i] = Scenes.Obj("Slot");
			(shop.soldOuts[i] = Scenes.Obj("SoldOut")).SetActive(false);
		}
		// The chest in slot 5 costs 30; the affordability test starts at 29 spells and then adds 1
		// to reach it.
		shop.prices = new[] { 0, 0, 0, 10, 15, 30 };
	}

	/// <summary>The finish screen, hidden.</summary>
	void Finish() {
		finish = Scenes.Add<FinishGUIController>("Finish");
		// WinGUI is the finish object itself, so the win menu opening shows in its activeSelf.
		finish.WinGUI = finish.gameObject;
		finish.spellBar = Scenes.Obj("SpellBar");
		finish.goldBar = Scenes.Obj("GoldBar");
		finish.spellCount = Scenes.Add<Text>("SpellCount");
		finish.goldCount = Scenes.Add<Text>("GoldCount");
		finish.rewardSpell = Scenes.Add<Text>("Reward");
		finish.spell1 = Scenes.Add<Image>("Spell1");
		finish.spell2 = Scenes.Add<Image>("Spell2");
		finish.spell3 = Scenes.Add<Image>("Spell3");
		finish.gameObject.SetActive(false);
	}

	void FadeDone() {
		// Makes the level's black fade image fully opaque and runs 0.1 s, letting a scene change
		// that waits for the fade go ahead.
		level.black.color = new Color(0, 0, 0, 1);
		Engine.Run(0.1f);
	}

	[Fact]
	public void PauseStopsTimeAndMusicAndShowsTheLevelsCountsUntilClosed() {
		Play(() => {
			Pause();
			// One spell at x 3 on the path and one far off at x 50, so after one second one of two
			// is taken: "1/2" and a bar scaled to 0.5.
			Scenes.Spell(level, 3, 0.5f);
			Scenes.Spell(level, 50, 0.5f);
		});
		Press();
		Engine.Run(1);
		pause.OpenPause();
		Assert.True(pause.gameObject.activeSelf && level.buttons.blackScreen.activeSelf);
		Assert.Equal("1/2", pause.spellCount.text);
		Assert.Equal(0.5f, pause.spellBar.transform.localScale.x);
		Assert.False(music.isPlaying);
		// While paused the hero does not move over half a second; after ClosePause it moves on.
		float x = X;
		Engine.Run(0.5f);
		Assert.Equal(x, X);
		pause.ClosePause();
		Assert.True(music.isPlaying);
		Assert.False(pause.gameObject.activeSelf || level.buttons.blackScreen.activeSelf);
		Engine.Run(0.2f);
		Assert.True(X > x);
	}

	[Fact]
	public void MusicSwitchedOffInPauseStaysOffAfterClosingAndTheIconsFollow() {
		Play(Pause);
		// Keeps the icon's own sprite, so the test can check it comes back once music is on again.
		var icon = pause.Music.GetComponent<Image>().sprite = new Sprite();
		pause.OpenPause();
		Engine.Frame();
		// Music and sound start on, so one call to each setup method turns it off and shows the
		// crossed icons.
		pause.ChangeMusicSetup();
		pause.ChangeSoundSetup();
		Assert.False(MusicController.IsMusicOn() || MusicController.IsSoundOn());
		Assert.Same(pause.crossedMusic, pause.Music.GetComponent<Image>().sprite);
		Assert.Same(pause.crossedSound, pause.Sound.GetComponent<Image>().sprite);
		// Closing the pause does not restart music that was switched off inside it.
		pause.ClosePause();
		Assert.False(music.isPlaying);
		pause.ChangeMusicSetup();
		Assert.True(music.isPlaying);
		Assert.Same(icon, pause.Music.GetComponent<Image>().sprite);
	}

	[Fact]
	public void AppGoingToTheBackgroundClosesShopAndAdAndPausesUnlessTheFinishOrReviveScreenShows() {
		WatchAdController ad = null;
		Pauser pauser = null;
		Play(() => {
			Pause();
			Shop();
			Finish();
			ad = Scenes.Add<WatchAdController>("WatchAd");
			ad.WatchAdParent = Scenes.Obj("AdLabel");
			ad.BlackScreen = Scenes.Obj("AdBlack");
			pauser = Scenes.Add<Pauser>("Pauser");
			pauser.pas = pause;
			pauser.shop = shop;
			pauser.finish = finish;
			pauser.watchAd = ad;
			pauser.rev = Scenes.Add<ReviveContoller>("Revive");
			(pauser.rev.GUI = Scenes.Obj("ReviveGUI", pauser.rev.transform)).SetActive(false);
		});
		// A background pause is ignored while the finish screen shows, and again after OnRevive
		// while the revive screen shows. A resume (false) opens nothing, and only a pause after
		// both screens close opens the pause screen.
		finish.gameObject.SetActive(true);
		pauser.gameObject.SendMessage("OnApplicationPause", true);
		Assert.False(pause.gameObject.activeSelf);
		finish.CloseWinMenu();
		EventManager.Invoke("OnRevive");
		pauser.gameObject.SendMessage("OnApplicationPause", true);
		Assert.False(pause.gameObject.activeSelf);
		pauser.rev.CloseRevive();
		pauser.gameObject.SendMessage("OnApplicationPause", false);
		Assert.False(pause.gameObject.activeSelf);
		pauser.gameObject.SendMessage("OnApplicationPause", true);
		Assert.True(pause.gameObject.activeSelf);
		// Opening the pause this way also closes the shop and the ad panel and stops time.
		Assert.False(shop.ShopGUI.activeSelf || ad.WatchAdParent.activeSelf);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void ShopSellsAPowerForSpellsOnceAndSwitchesTheLevelToIt() {
		Play(Shop);
		// Slot 0 is the heal power. Buying it at 3 spells leaves 50 − 3 = 47, makes power 2 the
		// chosen one and shows restore instead of inver, and the slot turns sold out.
		shop.SelectStaff(0);
		Assert.True(shop.Cursor.activeSelf);
		Assert.Equal("HEAL", shop.descriptShop.text);
		Assert.Equal("3", shop.price.text);
		shop.BuyStaff();
		Assert.Equal(47, Preferences.GetSpells());
		Assert.Equal(2, Preferences.GetSpecialPower());
		Assert.True(lc.restore.activeSelf && !lc.inver.activeSelf);
		Assert.True(shop.soldOuts[0].activeSelf && !shop.positions[0].activeSelf);
		// Selecting the sold slot leaves the cursor hidden, and buying again leaves spells at 47.
		shop.SelectStaff(0);
		shop.BuyStaff();
		Assert.False(shop.Cursor.activeSelf);
		Assert.Equal(47, Preferences.GetSpells());
	}

	[Fact]
	public void ShopRefusesWhatCannotBeAffordedAndABoughtChestIsSoldOutOnTheNextVisit() {
		Play(Shop);
		// 29 spells is one short of the chest's 30. After one more, the purchase goes through,
		// leaving 0 spells and 1 gold.
		SPlayerPrefs.SetInt("spells", 29);
		shop.SelectStaff(5);
		shop.BuyStaff();
		Assert.Equal("You Cant Afford That", shop.descriptShop.text);
		Assert.Equal(29, Preferences.GetSpells());
		Preferences.AddSpell(1);
		shop.BuyStaff();
		Assert.Equal(0, Preferences.GetSpells());
		Assert.Equal(1, Preferences.GetGold());
		// Resetting and rebuilding level 1 with only the shop shows the bought chest is still sold
		// out.
		Engine.Reset();
		SceneManager.SetActiveScene("1");
		Load(() => { level = Scenes.Level(); Shop(); });
		Assert.True(shop.soldOuts[5].activeSelf && !shop.positions[5].activeSelf);
	}

	[Fact]
	public void FinishingALevelRewardsFiveSpellsAndMarksItAndNextGoesToThePowerChoice() {
		Play(Finish);
		// A first finish of level 1 adds 5 spells (50 to 55), marks the level finished, logs an
		// AppMetrica event and stops time.
		finish.OpenWinMenu();
		Assert.True(finish.gameObject.activeSelf && level.buttons.blackScreen.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(55, Preferences.GetSpells());
		Assert.True(LevelDataManager.current.IsLevelFinishedBefore(1));
		Assert.Contains("Played Win on Level: 1", AppMetrica.Instance.Events);
		// After the fade, NextLevel queues level 2 in nextLevel and loads the power choice scene.
		finish.NextLevel();
		FadeDone();
		Assert.Equal("2", PlayerPrefs.GetString("nextLevel"));
		Assert.Equal("SpecialSelection", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void AFinishedLevelGivesNoRewardAgainAndTheLastLevelLeadsToTheFinalCutScene() {
		Play(Finish, scene: "30");
		// With level 30 already marked finished, spells stay 50 and spell1's alpha is 30/255. The
		// last level then leads to CutSceneFourth.
		LevelDataManager.current.MarkLevelAsFinished(30);
		finish.OpenWinMenu();
		Assert.Equal(50, Preferences.GetSpells());
		Assert.Equal(30 / 255f, finish.spell1.color.a, 3);
		finish.NextLevel();
		FadeDone();
		Assert.Equal("CutSceneFourth", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void TheDoorAtTheEndOpensAndLeadsToTheTitles() {
		End door = null;
		BoxCollider2D hero = null;
		// The final scene is built without a level: a door at x 3 and a collider tagged Player
		// that is moved onto it.
		SceneManager.SetActiveScene("Final");
		Load(() => {
			var final = Scenes.Add<FinalSceneController>("Final");
			final.gameObject.AddComponent<AudioSource>();
			final.Wife = Scenes.Add<MoverCharacter>("Wife").gameObject;
			final.Wife.GetComponent<MoverCharacter>().target = final.Wife.transform;
			door = Scenes.Pickup<End>(3, 0.5f);
			door.gameObject.AddComponent<Animator>();
			door.fin = final;
			hero = Scenes.Add<BoxCollider2D>("Hero");
			hero.tag = "Player";
		});
		hero.transform.position = new Vector3(3, 0.5f, 0);
		// One frame of overlap fires the door's open trigger, and about a second later Titles is
		// the active scene.
		Engine.Frame();
		Assert.Contains("open", door.GetComponent<Animator>().triggers);
		Engine.Run(1.1f);
		Assert.Equal("Titles", SceneManager.GetActiveScene().name);
	}
}
