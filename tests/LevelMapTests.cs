/*
 * Tests the level map, the power choice screen, the loading screen and the control scheme popup.
 * Progress rewrites the saved level list. Map loads the map scene and builds one button per stage.
 * Powers builds the power choice screen with a level queued. After a choice, Ui.FadeOut is called
 * and Ui.Scene names the scene that comes next.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelMapTests : GameTest {
	static void Progress(Action<LevelStats[]> change) {
		// Reads, edits and writes back the DarkCastle JSON so that later loads see the new
		// progress.
		var arena = JsonUtility.FromJson<Arena>(PlayerPrefs.GetString("DarkCastle"));
		change(arena.levels);
		PlayerPrefs.SetString("DarkCastle", JsonUtility.ToJson(arena));
	}

	/// <summary>The level map scene with a button for each of the given stages.</summary>
	static Level[] Map(params int[] stages) {
		SceneManager.LoadScene("LevelSelection1");
		Engine.Frame();
		var levels = new Level[stages.Length];
		Load(() => {
			Ui.Fader();
			Scenes.Add<LevelDataManager>("Data");
			Ui.Wire(Scenes.Add<ShowLevelStatManager>("Stats"));
			for (int i = 0; i < stages.Length; i++) {
				var stage = levels[i] = Ui.Wire(Scenes.Add<Level>("Stage" + stages[i]));
				stage.LevelNumm = stages[i];
				stage.levelName = "" + stages[i];
				stage.gameObject.AddComponent<Image>().sprite = new Sprite();
				stage.gameObject.AddComponent<Button>();
				// Stamps start hidden so a test can see which stages the map marks.
				stage.Stamp.SetActive(false);
			}
		});
		return levels;
	}

	/// <summary>The power choice scene with its control scheme popup; level "2" is queued, the popup shown before.</summary>
	static PowerUpSceneManager Powers(string next = "2") {
		PlayerPrefs.SetString("nextLevel", next);
		// Set to 1 so the popup counts as already shown.
		PlayerPrefs.SetInt("ChooseControllsShown", 1);
		PowerUpSceneManager powers = null;
		Load(() => {
			Ui.Wire(Scenes.Add<ControllsPopup>("Popup"));
			powers = Scenes.Add<PowerUpSceneManager>("Powers");
			powers.but = Ui.Fader();
			Ui.Wire(powers);
		});
		return powers;
	}

	[Fact]
	public void MapOpensStagesByProgressChoosesTheFurthestAndPlaysIt() {
		Load(Scenes.Launch);
		Progress(l => {
			// Stages 1 and 2 are finished, so stage 3 is the furthest open stage and is chosen,
			// showing only its first chest. Stage 4 stays closed although both its chests are set.
			l[0].IsLevelFinished = l[1].IsLevelFinished = true;
			l[0].chest_id = l[3].chest_id = new[] { true, true };
			l[2].chest_id = new[] { true, false };
		});
		var stages = Map(1, 2, 3, 4);
		var stats = ShowLevelStatManager.current;
		Assert.Equal(3, stats.chosenLevel);
		Assert.Equal("3", stats.LevelNum.text);
		Assert.True(stats.firstChest.enabled && !stats.secondChest.enabled);
		Assert.Same(stages[2].goldSprite, stages[2].GetComponent<Image>().sprite);
		Assert.False(stages[3].GetComponent<Button>().enabled);
		Assert.Same(stages[3].closedSprite, stages[3].GetComponent<Image>().sprite);
		Assert.True(stages[0].Stamp.activeSelf);
		Assert.False(stages[3].Stamp.activeSelf);

		// Playing saves the chosen stage under nextLevel and moves to SpecialSelection.
		stats.PlayLevel();
		Ui.FadeOut();
		Assert.Equal("SpecialSelection", Ui.Scene);
		Assert.Equal("3", PlayerPrefs.GetString("nextLevel"));
	}

	[Fact]
	public void NewSaveOpensOnlyStageOneAndAllFinishedChoosesStageThirty() {
		Load(Scenes.Launch);
		var stages = Map(1, 2);
		// A new save opens only stage 1; stage 2's button and text are both disabled.
		Assert.Equal(1, ShowLevelStatManager.current.chosenLevel);
		Assert.False(stages[1].GetComponent<Button>().enabled || stages[1].myText.enabled);

		Progress(l => { foreach (var s in l) s.IsLevelFinished = true; });
		// With every level finished, stage 30 is chosen, the last of the 30 the launch seeds.
		stages = Map(1, 2, 30);
		Assert.Equal(30, ShowLevelStatManager.current.chosenLevel);
		Assert.True(stages[1].GetComponent<Button>().enabled);
	}

	[Fact]
	public void PowerChoicePaysSpellsThenLoadingScreenLoadsTheLevel() {
		Load(Scenes.Launch);
		var powers = Powers();
		// Power 1 costs 2 spells: 50 seeded minus 2 leaves 48, and the chosen power is saved as 1.
		Assert.Equal("2", powers.breakPrice.text);
		powers.ChoosePowerUp(1);
		Assert.True(powers.PlayButton.activeSelf);
		Assert.Equal("PERMANENTLY DESTROY ONE ENEMY OR OBSTACLE", powers.description.text);
		powers.Play();
		Ui.FadeOut();
		Assert.Equal("LoadingScreen", Ui.Scene);
		Assert.Equal(48, Preferences.GetSpells());
		Assert.Equal(1, Preferences.GetSpecialPower());

		AsyncSceneLoader loader = null;
		Text advice = null;
		Load(() => {
			loader = Ui.Wire(Scenes.Add<AsyncSceneLoader>("Loader"));
			loader.SliderLoad.SetActive(false);
			advice = Scenes.Add<Text>("Advice");
			advice.gameObject.AddComponent<LoadingScreenAdvice>();
		});
		Assert.Contains(advice.text, Ui.Get<string[]>(advice.GetComponent<LoadingScreenAdvice>(), "EN_Advice"));
		Assert.True(loader.SliderLoad.activeSelf);
		Engine.Frame();
		// One loader frame shows 0.25 / 0.9 on the slider, and 0.1 s later level 2 is the scene.
		Assert.Equal(0.25f / 0.9f, loader.Slider.value, 4);
		Engine.Run(0.1f);
		Assert.Equal("2", Ui.Scene);
	}

	[Fact]
	public void PowerChoiceRefusesWithoutAPowerOrEnoughSpells() {
		Load(Scenes.Launch);
		// This leaves 1 spell. Play refuses without a chosen power, and refuses again with power 1
		// for lack of spells, firing no fader trigger. One more spell lets it pay down to 0 and
		// fire one trigger.
		Preferences.AddSpell(-49);
		var powers = Powers();
		powers.Play();
		Assert.Equal("YOU MUST BUY ONE OF THE POWER-UPS", powers.description.text);
		powers.ChoosePowerUp(1);
		powers.Play();
		Assert.Equal("YOU don't have ENOUGH SPELLS", powers.description.text);
		Assert.Equal(1, Preferences.GetSpells());
		Assert.Empty(powers.but.anim.triggers);

		Preferences.AddSpell(1);
		powers.Play();
		Assert.Equal(0, Preferences.GetSpells());
		Assert.Single(powers.but.anim.triggers);
	}

	[Fact]
	public void PowerChoicePlaysTheLevelsCutSceneUntilItIsWatched() {
		Load(Scenes.Launch);
		// Queued level 1 with its cut scene unwatched goes to CutSceneFirst. Power 2 costs 3
		// spells, leaving 47.
		var powers = Powers("1");
		powers.ChoosePowerUp(2);
		powers.Play();
		Ui.FadeOut();
		Assert.Equal("CutSceneFirst", Ui.Scene);
		Assert.Equal(2, Preferences.GetSpecialPower());
		Assert.Equal(47, Preferences.GetSpells());

		// With cutscene2 set, queued level 10 goes straight to the loading screen.
		PlayerPrefs.SetInt("cutscene2", 1);
		powers = Powers("10");
		powers.ChoosePowerUp(2);
		powers.Play();
		Ui.FadeOut();
		Assert.Equal("LoadingScreen", Ui.Scene);
	}

	[Fact]
	public void ControlsPopupPausesUntilDontShowAgainAndTheLevelShowsTheChosenScheme() {
		ControllsPopup popup = null;
		Image tick = null;
		Load(() => {
			popup = Ui.Wire(Scenes.Add<ControllsPopup>("Popup"));
			(tick = Ui.Get<Image>(popup, "Approve")).enabled = false;
		});
		var gui = Ui.Get<GameObject>(popup, "GUI");
		// Two DontShowAgain presses cancel out, so reopening still pauses and shows the popup with
		// the tick off. A third press sets it, after which opening neither pauses nor shows the
		// popup.
		popup.OpenSettings();
		popup.ChangeControlls(0);
		popup.DontShowAgain();
		popup.DontShowAgain();
		popup.CloseSettings();
		popup.OpenSettings();
		Assert.Equal(0, Time.timeScale);
		Assert.True(gui.activeSelf && !tick.enabled);
		popup.DontShowAgain();
		popup.CloseSettings();
		popup.OpenSettings();
		Assert.Equal(1, Time.timeScale);
		Assert.False(gui.activeSelf);
		Assert.True(tick.enabled);

		ControllsController controls = null;
		Func<string, GameObject> part = name => Ui.Get<GameObject>(controls, name);
		// The reverse part starts hidden, and after loading with scheme 0 chosen above, it is the
		// only control part shown.
		Load(() => { controls = Ui.Wire(Scenes.Add<ControllsController>("Controls")); part("reverse").SetActive(false); });
		Assert.True(part("reverse").activeSelf);
		Assert.False(part("leftArrow").activeSelf || part("rightArrow").activeSelf || part("joystick").activeSelf);
	}
}
