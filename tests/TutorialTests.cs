/*
 * Checks the level 1 tutorial. One-shot hint zones pause time until their panel is closed. The
 * power button stays locked until its hint, and jump hints make the player jump. Water and reverse
 * hints depend on facing, and tap and reverse prompts wait for their buttons. The file also covers
 * the shop tutorial and the looping demo character. Level builds through StoryScenes.Level. Hint
 * places a zone with a hidden panel that Close shuts through its CloseReverseTur, and PressToRun
 * starts the run.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class TutorialTests : GameTest {
	static LevelScene Level(Action hints) { return StoryScenes.Level("1", hints); }

	/// <summary>A one-shot hint zone T at x whose panel (field panelField) has a close button.</summary>
	static T Hint<T>(float x, out GameObject panel, string panelField = "GUI") where T : Component {
		// At height 0.5 the zone lies in the player's path; its panel is hidden so the test can
		// see the zone open it.
		var zone = Pickup<T>(x, 0.5f);
		zone.Set(panelField, panel = StoryScenes.Hidden("Hint" + typeof(T).Name));
		// The close component is pointed back at its own panel.
		panel.AddComponent<CloseReverseTur>().Set("GUI", panel);
		return zone;
	}

	static void Close(GameObject panel) { panel.GetComponent<CloseReverseTur>().CloseTutorial(); }

	/// <summary>
	/// Held for exactly one frame; the tests then expect the player to be running.
	/// </summary>
	static void PressToRun() {
		Input.SetMouseButton(0, true);
		Engine.Frame();
		Input.SetMouseButton(0, false);
	}

	[Fact]
	public void HintZonePausesTheRunOnceUntilItsPanelIsClosed() {
		GameObject panel = null;
		var level = Level(() => Hint<JumpTut>(3, out panel));
		var player = level.player.transform;
		PressToRun();
		Engine.Run(0.5f);
		// Reaching the zone at x = 3 sets timeScale to 0, so x must not change over the next 0.2
		// s.
		Assert.True(panel.activeSelf && Time.timeScale == 0);
		float x = player.position.x;
		Engine.Run(0.2f);
		Assert.Equal(x, player.position.x);
		Close(panel);
		Engine.Run(0.5f);
		Assert.True(player.position.x > 4 && !panel.activeSelf);
		// Reversed, the player crosses x = 3 again, yet the panel stays shut and time runs,
		// because the hint fires once.
		level.buttons.RevertPlayer();
		Engine.Run(1);
		Assert.True(player.position.x < 2 && !panel.activeSelf && Time.timeScale == 1);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void PowerButtonStaysLockedUntilItsHintAndJumpHintsMakeThePlayerJump() {
		Button power = null, power2 = null;
		GameObject powerHint = null, firstJump = null, jumpDown = null;
		var level = Level(() => {
			Hint<PowerTutorial>(3, out powerHint).Set("power", power = Add<Button>("Power"));
			Hint<FirstJump>(8, out firstJump).Set("power", power2 = Add<Button>("Power2"));
			Hint<JumpDowntut>(18, out jumpDown);
		});
		var player = level.player.transform;
		// The power hint locks its button from the start; the first-jump hint locks its own only
		// after the run begins.
		Assert.True(!power.interactable && power2.interactable);
		PressToRun();
		Engine.Frame();
		Assert.False(power2.interactable);
		Engine.Run(0.5f);
		Assert.True(powerHint.activeSelf && power.interactable && Time.timeScale == 0);
		Close(powerHint);
		Engine.Run(0.8f);
		Assert.True(firstJump.activeSelf && power2.interactable);
		Close(firstJump);
		// Closing the first-jump panel sends the player above y = 2 within 0.2 s; the jump-down
		// hint at x = 18 does the same.
		Engine.Run(0.2f);
		Assert.True(player.position.y > 2);
		Engine.Run(1.5f);
		Assert.True(jumpDown.activeSelf && Time.timeScale == 0);
		Close(jumpDown);
		Engine.Run(0.2f);
		Assert.True(player.position.y > 2);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void WaterHintOnlyFacingForwardAndOnlyTheFirstReverseHintShowsItsSecondPanel() {
		// isReversed is static, so it would carry over from another test; it is reset by
		// reflection first.
		typeof(FirstReverse).GetField("isReversed", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		GameObject water = null, first = null, second = null;
		FirstReverse reverse1 = null, reverse2 = null;
		var level = Level(() => {
			Hint<WaterTutorial>(-2, out water, "Canvas");
			(reverse1 = Hint<FirstReverse>(3, out first, "Canvas")).second = StoryScenes.Hidden("Second1");
			(reverse2 = Hint<FirstReverse>(8, out second, "Canvas")).second = StoryScenes.Hidden("Second2");
		});
		PressToRun();
		// Reversed at once, the player runs left past the water zone at x = -2 without opening it;
		// it opens only once the player is facing forward.
		level.buttons.RevertPlayer();
		Engine.Run(0.6f);
		Assert.True(level.player.transform.position.x < -4 && !water.activeSelf);
		level.buttons.RevertPlayer();
		Engine.Run(0.3f);
		Assert.True(water.activeSelf);
		Close(water);
		Engine.Run(0.8f);
		// The first reverse hint also shows its second panel; the later one at x = 8 leaves its
		// own second panel hidden.
		Assert.True(first.activeSelf && reverse1.second.activeSelf && Time.timeScale == 0);
		Close(first);
		Engine.Run(0.8f);
		Assert.True(second.activeSelf && !reverse2.second.activeSelf);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void ReverseAndTapPromptsWaitForTheirButtonsThenLeavingTheAreaHandsOver() {
		ReverseTutorialScript prompts = null;
		AllCollider area = null;
		var level = Level(() => {
			prompts = Add<ReverseTutorialScript>("Prompts");
			foreach (var f in new[] { "Hand", "ReverseButton", "GlobalButton", "ClickText", "ReverseText", "BlackScreen", "BlackScreen2" })
				prompts.Set(f, StoryScenes.Hidden(f));
			// A 13 by 10 collider centred at x = 2.5 spans x from -4 to 9, covering both prompt
			// triggers.
			area = Pickup<AllCollider>(2.5f, 2);
			area.GetComponent<BoxCollider2D>().size = new Vector2(13, 10);
			area.Canvas = StoryScenes.Hidden("Controls");
			area.spring = StoryScenes.Hidden("Spring");
			var reverse = Pickup<ColliderTutorialEvent>(4, 0.5f);
			var tap = Pickup<ColliderTutorialEvent>(-2, 0.5f);
			reverse.isReverse = true;
			reverse.scr = tap.scr = prompts;
			area.colls = new[] { reverse.GetComponent<BoxCollider2D>(), tap.GetComponent<BoxCollider2D>() };
		});
		PressToRun();
		Engine.Run(0.5f);
		// Reaching x = 4 shows the reverse prompt and pauses; the test reverses and then calls
		// Continue.
		Assert.True(prompts.ReverseButton.activeSelf && prompts.Hand.activeSelf && !prompts.GlobalButton.activeSelf && Time.timeScale == 0);
		level.buttons.RevertPlayer();
		prompts.Continue();
		Assert.False(prompts.ReverseButton.activeSelf || prompts.Hand.activeSelf || prompts.BlackScreen.activeSelf);
		Engine.Run(0.7f);
		// Running back to the tap trigger at x = -2 shows the global-button prompt and pauses
		// again.
		Assert.True(prompts.GlobalButton.activeSelf && prompts.BlackScreen2.activeSelf && Time.timeScale == 0);
		level.buttons.GlobalClick();
		prompts.Continue();
		Engine.Run(0.3f);
		// 0.3 s after that Continue the controls and spring are still hidden; by 1 s they show and
		// both triggers are disabled.
		Assert.False(area.Canvas.activeSelf || area.spring.activeSelf);
		Engine.Run(0.7f);
		Assert.True(area.Canvas.activeSelf && area.spring.activeSelf);
		Assert.All(area.colls, c => Assert.False(c.gameObject.activeSelf));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void ShopTutorialShowsOnceLevelOneIsFinishedUntilClosed() {
		ShopTutorial tutorial = null;
		Action shop = () => {
			Add<LevelDataManager>("Data");
			(tutorial = Add<ShopTutorial>("ShopTutorial")).CanvasThis = Obj("Canvas");
		};
		Load(shop);
		Assert.False(tutorial.CanvasThis.activeSelf);
		// Once level 1 is finished the next load shows the canvas; after a close, a later load
		// keeps it hidden.
		LevelDataManager.current.MarkLevelAsFinished(1);
		Load(shop);
		Assert.True(tutorial.CanvasThis.activeSelf);
		tutorial.CloseTutorial();
		Assert.False(tutorial.CanvasThis.activeSelf);
		Load(shop);
		Assert.False(tutorial.CanvasThis.activeSelf);
	}

	[Fact]
	public void DemoCharacterRepeatsItsJumpAndTurnOnlyWhileVisible() {
		PlayerTutorial demo = null;
		Load(() => {
			Box("Ground", 0, -0.5f, 40, 1);
			(demo = Add<PlayerTutorial>("Demo")).transform.position = new Vector3(0, 0.5f, 0);
			demo.GetComponent<Controller2D>().collisionMask = 1 << groundLayer;
			demo.gameObject.AddComponent<SpriteRenderer>();
			demo.gameObject.AddComponent<Animator>();
			var ai = demo.gameObject.AddComponent<PlayerTutorialControllerAI>();
			// times and events are parallel arrays; the asserts below trace the demo moving left,
			// jumping above y = 1, running right and then turning.
			ai.times = new[] { 0.5f, 1f };
			ai.events = new[] { 1, 0 };
			ai.timeEndOffset = 1.5f;
		});
		var at = demo.transform;
		Engine.Run(0.3f);
		Assert.Equal(new Vector3(0, 0.5f, 0), at.position);
		// Sent by hand; before it the demo does not move from its start.
		demo.gameObject.SendMessage("OnBecameVisible", null);
		Engine.Run(0.15f);
		Assert.True(at.position.x < -0.5f && at.position.y < 0.6f);
		Engine.Run(0.2f);
		Assert.True(at.position.y > 1);
		Engine.Run(0.5f);
		float x = at.position.x;
		Engine.Run(0.2f);
		Assert.True(at.position.x > x && !demo.GetComponent<SpriteRenderer>().flipX);
		Engine.Run(0.18f);
		Assert.True(at.position.x > -0.5f && demo.GetComponent<SpriteRenderer>().flipX);
	}
}
