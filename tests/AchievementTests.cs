/*
 * Exercises the menu's achievement rows. The constructor hooks scene loading so that every load of
 * the Menu scene builds a manager with five rows of three levels each. Each test seeds progress
 * through the launch scene, saved prefs or registered events, then reads counts, bars, stars and
 * badges, and the gold and spells a claim pays. Rows are rebuilt on every reload, so manager and
 * items always refer to the newest menu's objects.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class AchievementTests : GameTest {
	AchievementManager manager;
	AchievementItem[] items;

	public AchievementTests() {
		// Runs on every Menu load, including the one the launch scene leads to, so the menu
		// objects are built inside that load rather than by the test itself.
		SceneManager.sceneLoaded += (scene, mode) => { if (scene.name == "Menu") Menu(); };
	}

	static GameObject[] Hidden(string name, Transform parent) {
		// Three inactive objects named name0 to name2, used as star slots so a test can see which
		// ones a level turns on.
		return Enumerable.Range(0, 3).Select(i => { var o = Scenes.Obj(name + i, parent); o.SetActive(false); return o; }).ToArray();
	}

	static string[] Three(string text) {
		// One text per level, text0 to text2, so a header's last digit tells which level a row
		// shows.
		return new[] { text + 0, text + 1, text + 2 };
	}

	/// <summary>A row of three levels: goals 10, 20, 40; rewards 1, 2, 3 gold and 5, 10, 20 spells.</summary>
	static AchievementItem Item(int id, Transform parent) {
		var item = Scenes.Add<AchievementItem>("Achievement" + id, parent);
		var t = item.transform;
		item.NameOfAchievement = "Achievement" + id;
		item.headerOfAchiv = Scenes.Add<Text>("Header", t);
		item.descriptionOfAchiv = Scenes.Add<Text>("Description", t);
		item.ClaimButton = Scenes.Obj("Claim", t);
		item.AllCompleteLabel = Scenes.Obj("AllComplete", t);
		item.headers = Three("H");
		item.russianHeaders = Three("З");
		item.descriptions = Three("D");
		item.russianDescriptions = Three("О");
		item.maxNums = new[] { 10, 20, 40 };
		item.rewardNums = new[] { 1, 2, 3 };
		item.rewardSpellNums = new[] { 5, 10, 20 };
		item.blackStars = Hidden("BlackStar", t);
		item.stars = Hidden("Star", t);
		item.goldBar = Scenes.Obj("Bar", t);
		item.goldCount = Scenes.Add<Text>("Count", t);
		// Both reward texts share one object, and both reward icons on the next line share
		// another, so one activeSelf check covers gold and spells alike.
		item.rewardNum = item.rewardNumSpell = Scenes.Add<Text>("Rewards", t).gameObject;
		item.goldIcon = item.spellIcon = Scenes.Obj("RewardIcons", t);
		return item;
	}

	/// <summary>The menu's achievement label (closed) with its five rows, and the badge.</summary>
	void Menu() {
		// The rows are parented to GUILabel, which is closed at the end, so the tests call
		// OpenAchievementLabel before a claim.
		manager = Scenes.Add<AchievementManager>("Achievements");
		manager.GUILabel = Scenes.Obj("AchievementLabel");
		manager.notification = Scenes.Obj("Badge");
		manager.notification2 = Scenes.Obj("MenuBadge");
		manager.numOfReadyAchievs = Scenes.Add<Text>("ReadyCount");
		// Row i is the achievement with id i, so RegisterNewEventById(1) advances items[1].
		items = manager.achievements = Enumerable.Range(0, 5).Select(i => Item(i, manager.GUILabel.transform)).ToArray();
		manager.GUILabel.SetActive(false);
	}

	static void ReloadMenu() {
		SceneManager.LoadScene("Menu");
		// 0.04 s of frames lets the reloaded menu fill in its rows before anything is asserted.
		Engine.Run(0.04f);
	}

	[Fact]
	public void PowerUsesAreFoldedOnceAndAClaimPaysAndRaisesTheLevel() {
		Load(Scenes.Launch);
		Engine.Frame();
		// Twelve events against a first goal of 10 give 12/10, a bar capped at 1, and one ready
		// row.
		for (int i = 0; i < 12; i++) AchievementManager.RegisterNewEventById(1);
		ReloadMenu();
		var item = items[1];
		Assert.Equal("12/10", item.goldCount.text);
		Assert.Equal(1f, item.goldBar.transform.localScale.x);
		Assert.True(item.ClaimButton.activeSelf);
		Assert.Equal("1", manager.numOfReadyAchievs.text);
		Assert.True(manager.notification.activeSelf);

		manager.OpenAchievementLabel();
		item.GetReward();
		// Level 0 pays rewardNums[0] = 1 gold, and rewardSpellNums[0] = 5 spells on top of the 50
		// the launch seeds, giving 55.
		Assert.Equal(1, Preferences.GetGold());
		Assert.Equal(55, Preferences.GetSpells());
		Assert.Equal("H1", item.headerOfAchiv.text);
		Assert.Equal("12/20", item.goldCount.text);
		// The count of 12 is kept and the goal rises to 20, so the bar scale is 12/20 = 0.6.
		Assert.Equal(0.6f, item.goldBar.transform.localScale.x, 4);
		Assert.True(item.stars[0].activeSelf);
		Assert.False(item.ClaimButton.activeSelf);
		Assert.Equal("0", manager.numOfReadyAchievs.text);
		Assert.False(manager.notification.activeSelf);

		// The reload must still show 12/20, so both the count and the raised level are saved.
		ReloadMenu();
		Assert.Equal("12/20", items[1].goldCount.text);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void RowsCountGoldFinishedLevelsLevelsWithBothChestsAndPowerUpLevelsAndFollowTheLanguage() {
		Load(Scenes.Launch);
		Preferences.AddGold(7);
		var arena = JsonUtility.FromJson<Arena>(PlayerPrefs.GetString("DarkCastle"));
		for (int i = 0; i < 3; i++) arena.levels[i].IsLevelFinished = true;
		arena.levels[1].chest_id = new[] { true, true };
		arena.levels[2].chest_id[0] = true;
		arena.levels[3].chest_id = new[] { true, true };
		PlayerPrefs.SetString("DarkCastle", JsonUtility.ToJson(arena));
		var powers = JsonUtility.FromJson<PowerUpCollection>(PlayerPrefs.GetString("InfoPowerUp"));
		powers.powerUps[0].level = 2;
		powers.powerUps[1].level = 3;
		PlayerPrefs.SetString("InfoPowerUp", JsonUtility.ToJson(powers));
		// The rows are read only after this frame, so the save edits above are already in place
		// when they are built.
		Engine.Frame();
		// Row 0 follows gold, 7 of a first goal of 10, which is why its bar is 0.7. Row 2 counts
		// the three finished levels. Row 1 counts events, and none were registered.
		Assert.Equal(new[] { "7/10", "0/10", "3/10", "1/10", "3/10" }, items.Select(i => i.goldCount.text));
		Assert.Equal(0.7f, items[0].goldBar.transform.localScale.x, 4);
		Assert.Equal("0", manager.numOfReadyAchievs.text);
		Assert.False(manager.notification2.activeSelf);

		// With RUS saved, ChangeLangs switches each row to its Russian arrays at its current level
		// 0.
		var lang = Scenes.Add<AchievementLang>("AchievementLang");
		lang.items = items;
		PlayerPrefs.SetString("Language", "RUS");
		lang.ChangeLangs();
		Assert.Equal("З0", items[3].headerOfAchiv.text);
		Assert.Equal("О0", items[3].descriptionOfAchiv.text);
	}

	[Fact]
	public void ClaimAtTheLastLevelCompletesTheRowAndItIsNotOfferedAgain() {
		Load(Scenes.Launch);
		// 40 gold meets the last goal of 40, and the saved level 2 is the last of three, so row 0
		// is ready to claim.
		Preferences.AddGold(40);
		// A row's level is read as JSON from the key Achievement plus its id.
		SPlayerPrefs.SetString("Achievement0", JsonUtility.ToJson(new LevelOfAchievement { level = 2 }));
		Engine.Frame();
		Assert.True(items[0].IsReadyToGet);
		Assert.False(items[0].rewardNum.activeSelf);
		manager.OpenAchievementLabel();
		items[0].GetReward();
		// 40 + rewardNums[2] = 3 gives 43 gold, and 50 + 20 spells gives 70.
		Assert.Equal(43, Preferences.GetGold());
		Assert.Equal(70, Preferences.GetSpells());
		// At the last level the header stays at index 2. The row shows all three stars and the
		// complete label in place of a claim button.
		Assert.Equal("H2", items[0].headerOfAchiv.text);
		Assert.True(items[0].AllCompleteLabel.activeSelf);
		Assert.False(items[0].ClaimButton.activeSelf);
		Assert.All(items[0].stars, s => Assert.True(s.activeSelf));
		ReloadMenu();
		// After a reload the completed row is not ready again, although gold still meets the goal.
		Assert.False(items[0].IsReadyToGet);
		Assert.Equal("0", manager.numOfReadyAchievs.text);
	}
}
