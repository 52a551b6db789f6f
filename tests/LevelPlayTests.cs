/*
 * Plays a numbered level from a fresh launch save and checks, frame by simulated frame, what the
 * hero, the pickups, the power buttons and the saved counters do. LevelTest.Play clears the engine
 * and PlayerPrefs, runs the launch scene, then writes the fourth-heart flag and the chosen power.
 * It then loads the level scene and runs each test's own builder in that same load, after level is
 * set. Press starts the run. The tests then advance time with Engine.Frame or Engine.Run and read
 * the hero's position, the controller's counters and the saved values.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Level tests: the first launch's save, then a numbered level built as its load builds it.</summary>
public abstract class LevelTest : GameTest {
	/// <summary>
	/// Set by Play; lc, player, X and Y all read through it, so they work only after Play has
	/// loaded a level.
	/// </summary>
	protected LevelScene level;
	protected LevelController lc { get { return level.controller; } }
	protected Player player { get { return level.player; } }
	/// <summary>
	/// World position of the hero; tests compare it with distances in world units, such as running
	/// between x 3 and 4 in half a second.
	/// </summary>
	protected float X { get { return player.transform.position.x; } }
	protected float Y { get { return player.transform.position.y; } }

	/// <summary>The save holds the fourth heart or not and the chosen power; `more` adds the scene's other objects.</summary>
	protected void Play(System.Action more = null, int power = 0, bool fourHeart = true, string scene = "1") {
		// Engine.Reset and PlayerPrefs.DeleteAll run first, so no save or scene from an earlier
		// test carries over into the launch.
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		Load(Scenes.Launch);
		// Written after the launch scene has run, so these are the values the level sees when it
		// loads.
		PlayerPrefs.SetInt("fourHeart", fourHeart ? 1 : 0);
		Preferences.SetSpecialPower(power);
		// The active scene name is the level number the load builds; tests pass "1" by default and
		// "30" for the last level.
		SceneManager.SetActiveScene(scene);
		Load(() => {
			level = Scenes.Level();
			// The builder runs inside the load after level is assigned and after the fade animator
			// is set, so callbacks can already use lc and level.buttons.
			level.buttons.animForMenu = Scenes.Add<Animator>("MenuFade");
			more?.Invoke();
		});
	}

	/// <summary>A press on the screen, as the player starts the run.</summary>
	protected static void Press() {
		// The button is held for exactly one simulated frame and then released, which the level
		// takes as a single press; before it, X stays at 0.
		Input.SetMouseButton(0, true);
		Engine.Frame();
		Input.SetMouseButton(0, false);
	}

	/// <summary>The full-screen click button: a tap calls ButtonControle.GlobalClick, GlobalClick hides and shows it.</summary>
	protected Button ClickButton() {
		// Reads level.buttons, so it must run inside Play's callback or later.
		var button = Scenes.Add<Button>("ClickButton");
		button.onClick.AddListener(level.buttons.GlobalClick);
		Scenes.Add<GlobalClick>("GlobalClick").Set("Global_Click", button.gameObject);
		return button;
	}

	/// <summary>
	/// Places an enemy pickup at height 0.5, the hero's running height, so the running hero meets
	/// it at x.
	/// </summary>
	protected static InjureIDOfEnemy Enemy(float x, string tag = "Enemy") {
		return Scenes.Pickup<InjureIDOfEnemy>(x, 0.5f, tag);
	}

	/// <summary>Saves an upgrade level for power `index` (the level's power count).</summary>
	protected static void PowerLevel(int index, int value) {
		// Reads the saved power-upgrade JSON, changes one entry's level and writes it back. Tests
		// call it inside Play's callback, after the launch save exists.
		var powers = JsonUtility.FromJson<PowerUpCollection>(PlayerPrefs.GetString("InfoPowerUp"));
		powers.powerUps[index].level = value;
		PlayerPrefs.SetString("InfoPowerUp", JsonUtility.ToJson(powers));
	}

	/// <summary>
	/// Tests compare Sound.clip with an entry of Sounds to tell which pickup played through the
	/// controller's audio source.
	/// </summary>
	protected AllCollectableMusicParticles Sounds { get { return lc.GetComponent<AllCollectableMusicParticles>(); } }
	protected AudioSource Sound { get { return lc.GetComponent<AudioSource>(); } }
}

public class LevelPlayTests : LevelTest {
	[Fact]
	public void PressStartsTheRunAndATapOnTheClickButtonJumps() {
		Button click = null;
		Play(() => click = ClickButton());
		Engine.Run(0.5f);
		Assert.Equal(0f, X);
		Press();
		Engine.Run(0.5f);
		Assert.InRange(X, 3f, 4f);
		// Invoking onClick goes through the listener ClickButton attached, just as a tap would.
		// 0.4 s later the hero is above 4, and one second after that it is back at the running
		// height 0.5.
		click.onClick.Invoke();
		Engine.Run(0.4f);
		Assert.True(Y > 4);
		Engine.Run(1);
		Assert.Equal(0.5f, Y, 2);
		// Engine.errors collects errors logged during the test; empty means no step logged one.
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void HeartsFollowTheFourthHeartAndOnlyTheChosenPowersButtonShows() {
		// Power 0 runs with the fourth heart and powers 1 and 2 without it, so both heart states
		// are covered. Each pass expects exactly one button: 0 inver, 1 breakEnemy, 2 restore.
		for (int power = 0; power < 3; power++) {
			// The scene keeps the fourth heart and the power buttons hidden until the level shows them.
			Play(() => { foreach (var hidden in new[] { lc.Heart, lc.inver, lc.breakEnemy, lc.restore }) hidden.SetActive(false); }, power, power == 0);
			// Four lives with the fourth heart, three without, when a GrayHeart is found in the
			// scene instead.
			Assert.Equal(power == 0 ? 4 : 3, lc.lifes.GetValue());
			Assert.Equal(new[] { power == 0, power != 0 }, new[] { lc.Heart.activeSelf, Object.FindObjectOfType<GrayHeart>() != null });
			Assert.Equal(new[] { power == 0, power == 1, power == 2 }, new[] { lc.inver.activeSelf, lc.breakEnemy.activeSelf, lc.restore.activeSelf });
			// The power count text starts at 1 whichever power was chosen.
			Assert.Equal("1", lc.powerCount.GetComponent<Text>().text);
		}
	}

	[Fact]
	public void TapAgainstAWallInTheAirLeapsBackTheOtherWay() {
		Play(() => Scenes.Box("Wall", 3, 5, 1, 10));
		Press();
		Engine.Frame();
		// The first tap jumps and leaves the hero near x 2 against the wall. The second tap, taken
		// while still in the air, must send it left of 1.5, higher than before and facing left
		// through flipX.
		level.buttons.GlobalClick();
		Engine.Run(0.4f);
		Assert.Equal(2f, X, 1);
		float y = Y;
		level.buttons.GlobalClick();
		Engine.Run(0.3f);
		Assert.True(X < 1.5f && Y > y);
		Assert.True(player.mySpriteRenderer.flipX);
	}

	[Fact]
	public void TapOnASpringThrowsTheHeroHigherThanAJump() {
		Animator spring = null;
		Play(() => {
			// The spring sits at x 0, the hero's start, so the first tap happens on it; the
			// AudioSource is added because the test checks the spring's sound.
			spring = Scenes.Pickup<Animator>(0, 0.5f, "Spring");
			spring.gameObject.AddComponent<AudioSource>();
		});
		Press();
		Engine.Frame();
		level.buttons.GlobalClick();
		float top = 0;
		// Keeps the highest Y over 60 frames, since the peak falls on a frame the test cannot name
		// in advance.
		for (int i = 0; i < 60; i++) { Engine.Frame(); top = System.Math.Max(top, Y); }
		Assert.True(top > 7);
		// triggers lists the Animator triggers set so far; the spring must have fired Jump.
		Assert.Contains("Jump", spring.triggers);
		Assert.True(spring.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void ArrowsSendTheHeroLeftToMinusXAndRightToPlusXAndInReverseModeOnlyTheReverseButtonTurns() {
		ControllsReverse arrows = null;
		// Mode 1 uses plain left and right arrows. In mode 0, TurnRight right after Reverse still
		// leaves the hero going left, so there only Reverse changes direction.
		for (int mode = 1; mode >= 0; mode--) {
			Play(() => {
				// ControllsType is saved before the arrows component is added, so the component
				// finds the mode in the save.
				PlayerPrefs.SetInt("ControllsType", mode);
				arrows = Scenes.Add<ControllsReverse>("Arrows");
			});
			Press();
			if (mode == 1) arrows.TurnLeft();
			else { arrows.Reverse(); arrows.TurnRight(); }
			float x = X;
			Engine.Run(0.3f);
			Assert.True(X < x && player.mySpriteRenderer.flipX);
			if (mode == 1) arrows.TurnRight();
			else arrows.Reverse();
			x = X;
			Engine.Run(0.3f);
			Assert.True(X > x && !player.mySpriteRenderer.flipX);
		}
	}

	[Fact]
	public void RunningIntoASpellCountsItWithItsSoundAndTheSavedCountSurvivesARestart() {
		Spell spell = null;
		Play(() => spell = Scenes.Spell(level, 3, 0.5f));
		Press();
		Engine.Run(1);
		// The launch save holds 50 spells, so one collected spell gives 51 in Preferences and in
		// the level text, while LevelSuccessHandler counts 1 for this run.
		Assert.Equal(51, Preferences.GetSpells());
		Assert.Equal("51", lc.text.text);
		Assert.Equal(1, LevelSuccessHandler.current.GetCurrentSpells());
		Assert.True(Sound.isPlaying && Sound.clip == Sounds.spellSound);
		// After pickup the sprite is hidden and the child text shown. Two seconds later the object
		// is destroyed, which Assert.False checks through Unity's destroyed-object comparison.
		Assert.True(spell.ChildTextMesh.activeSelf && !spell.GetComponent<SpriteRenderer>().enabled);
		Engine.Run(2);
		Assert.False(spell);
		// Engine.Reset drops the scene but not the save, so reading 51 from SPlayerPrefs shows the
		// count was written, not only held in memory.
		Engine.Reset();
		Assert.Equal(51, SPlayerPrefs.GetInt("spells"));
	}

	[Fact]
	public void WithTheDoubleSpellOfferASpellCountsTwo() {
		Spell spell = null;
		Play(() => {
			// With doublespell saved before the pickup exists, one spell adds 2: 50 + 2 = 52, and
			// its text shows +2.
			PlayerPrefs.SetInt("doublespell", 1);
			spell = Scenes.Spell(level, 3, 0.5f);
		});
		Press();
		Engine.Run(1);
		Assert.Equal(52, Preferences.GetSpells());
		Assert.Equal("+2", spell.ChildTextMesh.GetComponent<TextMesh>().text);
	}

	[Fact]
	public void GoldIngotCountsAsItAppearsWithItsSoundFadesAwayAndTheGoldIsSaved() {
		Play(() => Sounds.goldSound = new AudioClip());
		Engine.Frame();
		var ingot = Scenes.Pickup<GoldIngot>(2, 1); // as a chest spawns it during the run
		ingot.goldParticle = Scenes.Prefab(level, "GoldEffect");
		// With a fading time of 1 s, the ingot is destroyed after Engine.Run(1).
		ingot.fadingTime = 1;
		// One frame is enough for the ingot to count itself, without the hero touching it.
		Engine.Frame();
		Assert.Equal(1, Preferences.GetGold());
		Assert.Equal("1", lc.goldText.text);
		Assert.Equal(1, LevelSuccessHandler.current.GetCurrentIngots());
		Assert.True(Sound.isPlaying && Sound.clip == Sounds.goldSound);
		Engine.Run(1);
		Assert.False(ingot);
		Engine.Reset();
		Assert.Equal(1, SPlayerPrefs.GetInt("gold"));
	}

	[Fact]
	public void HeartAddsOneLifeAndHealthSpellFillsThemButOnlyBelowFullHealth() {
		Heart full = null, heart = null;
		HealthSpell spell = null;
		Play(() => {
			Sounds.heartSound = new AudioClip();
			(full = Scenes.Pickup<Heart>(2, 0.5f)).healParticle = Scenes.Prefab(level, "Heal");
			(heart = Scenes.Pickup<Heart>(6, 0.5f)).healParticle = full.healParticle;
			(spell = Scenes.Pickup<HealthSpell>(10, 0.5f)).healParticle = full.healParticle;
		});
		Press();
		Engine.Run(0.5f);
		// The heart at x 2 is passed while lives are full and stays visible, so it was not used.
		Assert.True(full.GetComponent<SpriteRenderer>().enabled);
		// Three hits take 4 lives to 1. The heart at x 6 then makes 2 and clears the destroy flag,
		// and the health spell at x 10 fills them back to 4.
		lc.OnHeroDeath();
		lc.OnHeroDeath();
		lc.OnHeroDeath();
		Assert.True(lc.centerHeart.GetComponent<Animator>().GetBool("destroy"));
		Engine.Run(0.4f);
		Assert.Equal(2, lc.lifes.GetValue());
		Assert.False(lc.centerHeart.GetComponent<Animator>().GetBool("destroy"));
		Assert.True(Sound.isPlaying && Sound.clip == Sounds.heartSound);
		Engine.Run(0.6f);
		Assert.Equal(4, lc.lifes.GetValue());
		Assert.False(lc.Heart.GetComponent<Animator>().GetBool("destroy"));
	}

	[Fact]
	public void PowerItemAddsOneAndPowerSpellRefillsButOnlyBelowTheUpgradeLevel() {
		PowerItem full = null, item = null;
		PowerSpell spell = null;
		Play(() => {
			// Sets upgrade level 3 for power 0, the count the power spell later refills to.
			PowerLevel(0, 3);
			Sounds.powerSound = new AudioClip();
			(full = Scenes.Pickup<PowerItem>(2, 0.5f)).powerParticle = Scenes.Prefab(level, "Power");
			(item = Scenes.Pickup<PowerItem>(6, 0.5f)).powerParticle = full.powerParticle;
			(spell = Scenes.Pickup<PowerSpell>(10, 0.5f)).powerParticle = full.powerParticle;
		});
		Press();
		Engine.Run(0.5f);
		Assert.True(full.gameObject.activeSelf);
		// The count starts at 1, so three decreases must leave 0 for the item at x 6 to bring it
		// to 1. The spell at x 10 then refills it to 3.
		for (int i = 0; i < 3; i++) lc.DecreaseAmountOfPower();
		Engine.Run(0.4f);
		Assert.Equal(1, lc.power);
		Assert.False(item.gameObject.activeSelf);
		Assert.True(Sound.isPlaying && Sound.clip == Sounds.powerSound);
		Engine.Run(0.6f);
		Assert.Equal(3, lc.power);
		Assert.Equal("3", lc.powerCount.GetComponent<Text>().text);
	}

	[Fact]
	public void ShieldKeepsTheHeartsThroughAnEnemyUntilItRunsOut() {
		// The enemy at x 4 is met within the first second while shielded, and lives stay 4. After
		// 4 s the shield is off and one heart is lost, 4 to 3.
		Play(() => { Enemy(4); Enemy(25); });
		Press();
		level.buttons.EnableInvulnerability();
		Assert.True(player.invulnerable);
		// Turning the shield on spends the single starting power point.
		Assert.Equal(0, lc.power);
		Engine.Run(1);
		Assert.Equal(4, lc.lifes.GetValue());
		Engine.Run(3);
		Assert.False(player.invulnerable);
		Assert.Equal(3, lc.lifes.GetValue());
	}

	[Fact]
	public void BreakEnemyRemovesTheNextEnemyOnceAndItsEffectGoesAway() {
		InjureIDOfEnemy first = null, second = null;
		AchievementManager.size = 2; // set by the menu's achievements before any level
		Play(() => { PowerLevel(1, 2); first = Enemy(3); second = Enemy(12); }, power: 1);
		Press();
		// The second call comes while the first break is still active and spends nothing. The
		// third, after the first enemy is gone, brings the count from 1 to 0, so this upgrade
		// level started it at 2.
		level.buttons.EnableBreakEnemy();
		level.buttons.EnableBreakEnemy();
		Assert.Equal(1, lc.power);
		Assert.True(player.GetComponent<SpecialPower>().destroyLight.activeSelf);
		Engine.Run(0.5f);
		Assert.False(first.gameObject.activeSelf);
		Assert.Equal(4, lc.lifes.GetValue());
		var effect = Object.FindObjectOfType<DestroyEnemyAnimation>();
		Engine.Run(0.7f);
		Assert.False(effect.gameObject.activeSelf);
		level.buttons.EnableBreakEnemy();
		Engine.Run(0.5f);
		Assert.False(second.gameObject.activeSelf);
		Assert.Equal(0, lc.power);
	}

	[Fact]
	public void RestoreHealthSpendsPowerOnlyWhenHurtAndWithPowerLeft() {
		Play(power: 2);
		// At full health the restore spends nothing and the count stays 1. Hurt to 3, it restores
		// 4 and spends the point. Hurt again with 0 power, lives stay 3.
		level.buttons.EnableRestoreHealth();
		Assert.Equal(1, lc.power);
		lc.OnHeroDeath();
		level.buttons.EnableRestoreHealth();
		Assert.Equal(4, lc.lifes.GetValue());
		Assert.Equal(0, lc.power);
		lc.OnHeroDeath();
		level.buttons.EnableRestoreHealth();
		Assert.Equal(3, lc.lifes.GetValue());
	}
}
