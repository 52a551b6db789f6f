/*
 * Covers the hero's deaths using LevelTest's level, hero and press helpers. It checks hearts lost
 * and the level reloaded on enemy hits, and revives at a remembered checkpoint. It checks water
 * deaths that renew broken platforms and open the revive screen once three revives are used. It
 * also checks paying spells to skip a level, the death menu, and kill zones that reset rails and
 * triggers. loads counts scene loads from CountLoads on, so a test can require exactly one reload.
 */
using GameEye2D.Focus;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class DeathTests : LevelTest {
	int loads;

	/// <summary>Counts the loads of the level's scene from now on.</summary>
	void CountLoads() { SceneManager.sceneLoaded += (scene, mode) => loads++; }

	/// <summary>A checkpoint trigger at x = 10 (bottom at 0), the one the level remembers.</summary>
	GameObject Checkpoint() {
		// A 1 by 2 trigger centred at y = 1, so its bottom is at 0. Revived heroes are expected at
		// (10, 0.5).
		var box = Scenes.Add<BoxCollider2D>("Checkpoint");
		box.isTrigger = true;
		box.size = new Vector2(1, 2);
		box.transform.position = new Vector3(10, 1, 0);
		return box.gameObject;
	}

	ReviveContoller ReviveScreen() {
		var revive = Scenes.Add<ReviveContoller>("Revive");
		revive.GUI = Scenes.Obj("ReviveGUI", revive.transform);
		// Starts closed so a test can see the revive screen open it.
		revive.GUI.SetActive(false);
		return revive;
	}

	[Fact]
	public void EachEnemyHitCostsAHeartAndTheLastHidesTheClickButtonAndReloadsTheLevel() {
		Button click = null;
		Play(() => {
			click = ClickButton();
			// Without the fourth heart the hero has three: one hit leaves 2 because the enemy at 4
			// falls in the pause, and the hits at 12 and 20 bring it to 0.
			foreach (float x in new[] { 3f, 4, 12, 20 }) Enemy(x);
		}, fourHeart: false);
		CountLoads();
		Press();
		Engine.Run(1);
		Assert.Equal(2, lc.lifes.GetValue()); // the enemy at 4 comes within the pause after a hit
		Assert.True(lc.leftHeart.GetComponent<Animator>().GetBool("destroy"));
		Engine.Run(2);
		Assert.Equal(0, lc.lifes.GetValue());
		Assert.False(click.gameObject.activeSelf);
		Assert.False(player.gameObject.activeSelf);
		Assert.Contains("Played Died on Level: 1", AppMetrica.Instance.Events);
		Engine.Run(3);
		// Exactly one reload, of the level scene named 1.
		Assert.Equal(1, loads);
		Assert.Equal("1", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void AfterACheckpointReviveTheClickButtonIsBackAndTheHeroJumps() {
		Button click = null;
		GameObject checkpoint = null;
		Play(() => {
			click = ClickButton();
			checkpoint = Checkpoint();
			// The single enemy hits with TypeOfInjure 1. Lives are cut to 1 after the press, so
			// this hit ends them and leads to a revive at the checkpoint.
			Enemy(3).TypeOfInjure = 1;
		});
		lc.lastCheckpoint = checkpoint;
		Press();
		lc.lifes = new SecureInt(1);
		Engine.Run(0.5f);
		Assert.False(player.gameObject.activeSelf || click.gameObject.activeSelf);
		Engine.Run(3);
		Assert.True(player.gameObject.activeSelf && click.gameObject.activeSelf);
		// The revive restores four hearts and sets the hero half a unit above the checkpoint's
		// bottom.
		Assert.Equal(4, lc.lifes.GetValue());
		Assert.Equal(new Vector3(10, 0.5f, 0), player.transform.position);
		Press();
		Engine.Frame();
		// After a new press, invoking the click button must lift the hero above y = 4 within 0.4
		// s.
		click.onClick.Invoke();
		Engine.Run(0.4f);
		Assert.True(Y > 4);
	}

	[Fact]
	public void WaterDeathRevivesAtTheCheckpointWithPlatformsRenewedThreeTimesThenOpensTheReviveScreen() {
		GameObject checkpoint = null, platform = null;
		ReviveContoller revive = null;
		Play(() => {
			checkpoint = Checkpoint();
			platform = Scenes.Box("Broken", 20, 2, 2, 0.5f);
			platform.SetActive(false);
			lc.GetComponent<RenewBrokenPlatform>().platforms = new[] { platform };
			revive = ReviveScreen();
		});
		lc.lastCheckpoint = checkpoint;
		// Each of three rounds must revive at the checkpoint with four lives, re-enable the
		// platform and leave a new PressToStart. The platform is switched off again so the next
		// round can show it renewed.
		for (int i = 0; i < 3; i++) {
			Press();
			Engine.Run(0.5f);
			lc.OnHeroDeath();
			lc.OnHeroDeathInWater();
			Assert.Equal(4, lc.lifes.GetValue());
			Assert.True(platform.activeSelf);
			Assert.Equal(new Vector3(10, 0.5f, 0), player.transform.position);
			Assert.False(player.isStarted);
			Assert.NotNull(Object.FindObjectOfType<PressToStart>());
			platform.SetActive(false);
		}
		// The fourth water death, with RevivesNum at 3, opens the revive screen with time stopped.
		// Revive closes it, restores time and puts the hero at x = 10.
		lc.OnHeroDeathInWater();
		Assert.Equal(3, lc.RevivesNum);
		Assert.True(revive.GUI.activeSelf);
		Assert.Equal(0, Time.timeScale);
		revive.Revive();
		Assert.False(revive.GUI.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(10, X);
	}

	[Fact]
	public void WaterDeathWithoutACheckpointOnlyReloadsTheLevel() {
		ReviveContoller revive = null;
		Play(() => revive = ReviveScreen());
		// With no lastCheckpoint, the revive screen stays closed and the next frame reloads the
		// level, so no LevelController remains.
		lc.OnHeroDeathInWater();
		Assert.False(revive.GUI.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Engine.Frame();
		Assert.Null(Object.FindObjectOfType<LevelController>());
	}

	[Fact]
	public void PayingTwentySpellsSkipsToTheNextLevelButNineteenAreRefused() {
		Play(() => ReviveScreen());
		EventManager.Invoke("OnRevive");
		SPlayerPrefs.SetInt("spells", 19);
		// With 19 spells, Pay leaves everything as it was. At 20 it takes all of them, marks level
		// 1 finished and restores time.
		ReviveContoller.current.Pay();
		Assert.Equal(19, Preferences.GetSpells());
		Preferences.AddSpell(1);
		ReviveContoller.current.Pay();
		Assert.Equal(0, Preferences.GetSpells());
		Assert.True(LevelDataManager.current.IsLevelFinishedBefore(1));
		Assert.Equal(1, Time.timeScale);
		// The fade image is made fully opaque before running, after which level 2 is the active
		// scene.
		level.black.color = new Color(0, 0, 0, 1);
		Engine.Run(0.1f);
		Assert.Equal("2", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void DeathMenuShowsTheLevelsCountsPausesAndRestartsTheLevel() {
		DeathMenuActivities menu = null;
		Play(() => {
			// Spell pickups at 3 and 50. After one second only the first is collected, giving 1/2
			// and a half bar.
			Scenes.Spell(level, 3, 0.5f);
			Scenes.Spell(level, 50, 0.5f);
			menu = Scenes.Add<DeathMenuActivities>("DeathMenu");
			menu.deathGUI = menu.gameObject;
			menu.spellBar = Scenes.Obj("SpellBar");
			menu.goldBar = Scenes.Obj("GoldBar");
			menu.spellCount = Scenes.Add<Text>("SpellCount");
			menu.goldCount = Scenes.Add<Text>("GoldCount");
			menu.gameObject.SetActive(false);
		});
		CountLoads();
		Press();
		Engine.Run(1);
		menu.OpenDeathMenu();
		Assert.Equal("1/2", menu.spellCount.text);
		Assert.Equal(0.5f, menu.spellBar.transform.localScale.x);
		Assert.Equal("0/2", menu.goldCount.text);
		Assert.True(level.buttons.blackScreen.activeSelf);
		Assert.Equal(0, Time.timeScale);
		menu.CloseDeathMenu();
		Assert.False(level.buttons.blackScreen.activeSelf);
		Assert.Equal(1, Time.timeScale);
		menu.RestartLevel();
		level.black.color = new Color(0, 0, 0, 1);
		Engine.Run(0.1f);
		Assert.Equal(1, loads);
	}

	[Fact]
	public void KillZoneEnteredByTheHeroResetsItsRailAndUndoesItsTrigger() {
		TimedRail rail = null;
		Trigger focus = null;
		Play(() => {
			rail = Scenes.Add<TimedRail>("Rail");
			rail.interpolation = 0.7f;
			focus = Scenes.Pickup<Trigger>(2, 0.5f);
			// The two kill zones at x = 6 receive their rail and trigger through private fields.
			Scenes.Pickup<KillZoneResetRail>(6, 0.5f).Set("m_Rail", rail);
			Scenes.Pickup<KillZoneResetTrigger>(6, 0.5f).Set("m_Trigger", focus);
		});
		Press();
		// In 0.5 s the hero passes the trigger at 2 but not the zones at 6. The next 0.4 s reaches
		// them, which undoes the trigger and sets interpolation to 0.
		Engine.Run(0.5f);
		Assert.True(focus.triggered);
		Assert.Equal(0.7f, rail.interpolation);
		Engine.Run(0.4f);
		Assert.False(focus.triggered);
		Assert.Equal(0f, rail.interpolation);
	}
}
