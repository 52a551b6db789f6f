/*
 * Drives the cut scenes, plot dialogues, language sign, final scene and titles through the
 * frame-stepping test engine, building each scene's objects in code. StoryScenes holds the level
 * setup that the tutorial tests share. StoryTests adds builders for faders, dialogues and movers,
 * keeps the built objects in fields for the asserts, and then advances time with Engine.Run or
 * single frames. The tests check animator triggers, texts, positions, PlayerPrefs keys and the
 * active scene name.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Scenes;

/// <summary>Scene building shared by the story and tutorial tests.</summary>
static class StoryScenes {
	/// <summary>
	/// Built inactive so that a test can see game code turn it on.
	/// </summary>
	public static GameObject Hidden(string name) {
		var go = Obj(name);
		go.SetActive(false);
		return go;
	}

	/// <summary>Level scene "number" after the launch scene seeded the save; more adds the level's own objects.</summary>
	public static LevelScene Level(string number, Action more) {
		// Order matters: the launch scene gets one frame before the scene name is switched to the
		// level number. more runs in the same build as Scenes.Level, so its objects exist before
		// the level's first frame.
		Engine.Build(Launch);
		Engine.Frame();
		SceneManager.SetActiveScene(number);
		LevelScene level = null;
		// level is captured by the closure because Build takes an Action.
		Engine.Build(() => { level = Scenes.Level(); more(); });
		Engine.Frame();
		return level;
	}
}

public class StoryTests : GameTest {
	/// <summary>
	/// talk is the single dialogue of a cut-scene test; talks holds the three dialogues Plot
	/// builds: the opening one, the one after the positive answer and the one after the negative
	/// answer.
	/// </summary>
	DialogueSys talk;
	DialogueSys[] talks = new DialogueSys[3];
	MoverCharacter witch;
	/// <summary>
	/// Assigned inside the Load lambdas so that the asserts can reach the objects afterwards.
	/// </summary>
	GameObject ded, canvas, yes, no;

	/// <summary>A black cover, fully opaque, that fades in and out.</summary>
	static GameObject Fader() {
		// Starts opaque black; tests read the Image alpha to tell whether the cover has faded out
		// or back in.
		var image = Add<Image>("Black");
		image.color = Color.black;
		return image.gameObject.AddComponent<UIVisibilityController>().gameObject;
	}

	/// <summary>
	/// For example, Lines("name", 2) gives { "name0", "name1" }.
	/// </summary>
	static string[] Lines(string text, int steps) { return Enumerable.Range(0, steps).Select(i => text + i).ToArray(); }

	/// <summary>Step i: "name{i}"/"line{i}", in Russian "имя{i}"/"строка{i}"; the last speaker at x = 2.</summary>
	static DialogueSys Dialogue(int steps) {
		var d = Add<DialogueSys>("Dialogue");
		d.gameObject.AddComponent<Animator>();
		d.cam = Obj("Camera");
		d.speech = Add<Text>("Speech");
		d.name = Add<Text>("Name");
		// One speaker transform per step, and only the last one moves to x = 2; the second
		// cut-scene test checks the camera against (2, 0.3, 0) on that step.
		d.speakersPositions = Enumerable.Range(0, steps).Select(i => Obj("Speaker").transform).ToArray();
		d.speakersPositions.Last().position = new Vector3(2, 0, 0);
		d.speakersNames = Lines("name", steps); d.speakersRusNames = Lines("имя", steps);
		d.speakersSpeeches = Lines("line", steps); d.speakersRusSpeeches = Lines("строка", steps);
		return d;
	}

	static string Scene() { return SceneManager.GetActiveScene().name; }

	static Animator Anim(Component c) { return c.GetComponent<Animator>(); }

	/// <summary>
	/// Press and release are both set before one frame runs, so the frame sees a completed tap.
	/// </summary>
	static void Tap() {
		Input.SetMouseButton(0, true);
		Input.SetMouseButton(0, false);
		Engine.Frame();
	}

	/// <summary>The open animation ends, then a tap per step reads the dialogue to its end.</summary>
	static void Talk(DialogueSys d) {
		// The cut-scene test shows that a tap before this call leaves the first line in place.
		d.SetOpenedTrue();
		// With n steps, n taps are used: the first n - 1 move to the next line and the last one
		// closes the dialogue, as the second cut-scene test traces with two steps.
		foreach (var _ in d.speakersNames) Tap();
	}

	static MoverCharacter Mover(string name, float toX) {
		var mover = Add<MoverCharacter>(name);
		mover.gameObject.AddComponent<SpriteRenderer>();
		(mover.target = Obj(name + "Target").transform).position = new Vector3(toX, 0, 0);
		return mover;
	}

	[Fact]
	public void SecondCutSceneTalksThenWitchTurnsAndWalksThenFadeSavesItAndLoads() {
		CutSceneSecondController scene = null;
		Load(() => {
			scene = Add<CutSceneSecondController>("CutScene");
			scene.blackScreen = Fader();
			scene.dialog = (talk = Dialogue(2)).gameObject;
			scene.Witch = (witch = Mover("Witch", 3)).gameObject;
		});
		// No Open trigger at 2.4 s but one by 2.6 s, so the dialogue opens between those times.
		Engine.Run(2.4f);
		Assert.Empty(Anim(talk).triggers);
		Engine.Run(0.2f);
		Assert.Equal(new[] { "Open" }, Anim(talk).triggers);
		Assert.Equal(("name0", "line0"), (talk.name.text, talk.speech.text));
		Tap();
		Assert.Equal("line0", talk.speech.text);
		talk.SetOpenedTrue();
		Tap();
		Assert.Equal("line1", talk.speech.text);
		Assert.Equal(new Vector3(2, 0.3f, 0), talk.cam.transform.position);
		// While the talk runs, the witch has neither turned nor moved right of x = 0.
		Assert.False(witch.GetComponent<SpriteRenderer>().flipX || witch.transform.position.x > 0);
		Tap();
		Assert.Equal("Close", Anim(talk).triggers[1]);
		Assert.True(witch.GetComponent<SpriteRenderer>().flipX);
		// 0.9 s after the close, the cover is fully transparent; by 1.1 s it is fading in again
		// and the witch stands at her target x = 3.
		Engine.Run(0.9f);
		Assert.True(scene.blackScreen.GetComponent<Image>().color.a <= 0);
		Engine.Run(0.2f);
		Assert.Equal(new Vector3(3, 0, 0), witch.transform.position);
		Assert.True(scene.blackScreen.GetComponent<Image>().color.a > 0);
		// The cutscene2 key is written only after the further 2.6 s wait, just before
		// LoadingScreen.
		Assert.False(PlayerPrefs.HasKey("cutscene2"));
		Engine.Run(2.6f);
		Assert.Equal((1, "LoadingScreen"), (PlayerPrefs.GetInt("cutscene2"), Scene()));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void ThirdCutSceneSkipFadesToBlackBeforeItSavesAndLoads() {
		CutSceneControllerThird1 scene = null;
		Load(() => {
			scene = Add<CutSceneControllerThird1>("CutScene");
			scene.blackScreen = Fader();
			scene.firstDialog = Dialogue(1).gameObject;
			scene.Hero = Add<Animator>("Hero").gameObject;
		});
		var black = scene.blackScreen.GetComponent<Image>();
		Engine.Run(2.6f);
		// Skip comes at 2.6 s. A second later no scene has loaded yet; two seconds after that the
		// cover is black and the key and the load have happened. Clamp01 allows an alpha past 1.
		scene.Skip();
		Engine.Run(1);
		Assert.Equal("", Scene());
		Engine.Run(2);
		Assert.Equal((1f, 1, "LoadingScreen"), (Mathf.Clamp01(black.color.a), PlayerPrefs.GetInt("cutscene3"), Scene()));
	}

	[Fact]
	public void ItemCutSceneKeepsTheItemAtOnceShowsItAfterTalkAndClosesToLoading() {
		CutSceneSecondController1 found = null;
		LevelItemFind items = null;
		Load(() => {
			found = Add<CutSceneSecondController1>("CutScene");
			found.blackScreen = Fader();
			found.dialog = (talk = Dialogue(1)).gameObject;
			items = Add<LevelItemFind>("Items");
			items.gameObject.AddComponent<ItemData>();
			// Only index 3 holds a sprite, which matches the item3 key this cut scene saves.
			items.itemsSprites = new[] { null, null, null, new Sprite() };
			items.nameText = items.descriptText = Add<Text>("Text");
			items.image = Add<Image>("Image");
			items.itemGUI = StoryScenes.Hidden("ItemMenu");
		});
		Engine.Run(2.6f);
		// The item is saved by 2.6 s, before the talk, while its menu stays hidden until the talk
		// ends.
		Assert.True(PlayerPrefs.GetInt("item3") == 1 && !items.itemGUI.activeSelf);
		Talk(talk);
		Assert.True(items.itemGUI.activeSelf && items.image.sprite == items.itemsSprites[3]);
		// The item menu's close button closes the menu and the cut scene.
		items.CloseMenu();
		found.Close();
		Engine.Run(2.6f);
		Assert.Equal((1, "LoadingScreen"), (PlayerPrefs.GetInt("cutscene2.1"), Scene()));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void CutSceneHeroStopsOnlyWhenToldAndHisArrowHitsWifeOrWitch() {
		PlayerAICutScene hero = null;
		Arrow arrow = null;
		Load(() => {
			Box("Ground", 0, -0.5f, 40, 1);
			hero = Add<PlayerAICutScene>("Hero");
			hero.transform.position = new Vector3(0, 0.5f, 0);
			// Without this mask the hero would not land on the ground box.
			hero.gameObject.AddComponent<Controller2D>().collisionMask = 1 << groundLayer;
			hero.gameObject.AddComponent<SpriteRenderer>();
			hero.gameObject.AddComponent<Animator>();
			arrow = Add<Arrow>("Arrow");
			arrow.transform.position = new Vector3(0, 1, 0);
			(arrow.Wife = Obj("Wife")).transform.position = new Vector3(6, 1, 0);
			(arrow.Witch = Obj("Witch")).transform.position = new Vector3(-6, 1, 0);
			hero.Arrow = arrow.gameObject;
			arrow.gameObject.SetActive(false);
		});
		// After Stop, x must not change between two samples 0.2 s apart.
		hero.Stop();
		Engine.Run(0.2f);
		float x = hero.transform.position.x;
		Engine.Run(0.2f);
		Assert.Equal(x, hero.transform.position.x);
		// With isWife set, the arrow flies toward the wife at x = 6. Within 0.4 s it and the wife
		// are expected to be inactive while the witch stays.
		hero.isWife = true;
		hero.LaunchArrow();
		Assert.True(arrow.gameObject.activeSelf);
		Engine.Run(0.2f);
		Assert.True(arrow.Wife.activeSelf);
		Engine.Run(0.2f);
		Assert.False(arrow.Wife.activeSelf || arrow.gameObject.activeSelf || !arrow.Witch.activeSelf);
		// With the flag cleared, the relaunched arrow heads for the witch at x = -6, and after 0.7
		// s both the witch and the arrow are inactive.
		hero.isWife = false;
		hero.LaunchArrow();
		Engine.Run(0.7f);
		Assert.False(arrow.Witch.activeSelf || arrow.gameObject.activeSelf);
	}

	/// <summary>Level "n" with plot dialogue T: its canvas, an opening talk, a talk per answer, the answer buttons.</summary>
	T Plot<T>(string n) where T : MonoBehaviour {
		T plot = null;
		StoryScenes.Level(n, () => {
			plot = Add<T>("Plot");
			for (int i = 0; i < 3; i++) talks[i] = Dialogue(1);
			// Each chained Set gives a slot name and the object for it; the answer buttons start
			// hidden so the test can see the plot show them.
			plot.Set("Canvas", canvas = Obj("Canvas")).Set("Dialogue1", talks[0].gameObject).Set("Dialogue2", talks[1].gameObject)
				.Set("Dialogue3", talks[2].gameObject).Set("Positive", yes = StoryScenes.Hidden("Yes")).Set("Negative", no = StoryScenes.Hidden("No"));
		});
		return plot;
	}

	[Fact]
	public void FifthLevelTalkOffersAChoiceAndTheKindAnswerIsSavedForTheEnding() {
		var plot = Plot<FifthLevelPlotBranch>("5");
		// At 0.1 s the canvas and buttons are hidden and the opening line is already shown.
		Engine.Run(0.1f);
		Assert.False(canvas.activeSelf || yes.activeSelf || no.activeSelf);
		Assert.Equal("line0", talks[0].speech.text);
		Talk(talks[0]);
		Assert.True(yes.activeSelf && no.activeSelf);
		// The positive answer hides both buttons and plays talks[1]; speech stays unfinished until
		// that talk ends.
		plot.SetPos();
		Assert.False(yes.activeSelf || no.activeSelf || LevelController.current.IsSpeechFinished);
		Talk(talks[1]);
		Assert.Empty(Anim(talks[2]).triggers);
		// This saved 1 is what the merchant scene below reads when it shows the OldMan object
		// given as DED.
		Assert.Equal(1, PlayerPrefs.GetInt("IsDedEnabled"));
		Assert.True(canvas.activeSelf && LevelController.current.IsSpeechFinished);

		Load(() => Add<MerchEndDialog>("Merchant").Set("DED", ded = Obj("OldMan")));
		Assert.True(ded.activeSelf);
	}

	[Fact]
	public void UnkindAnswerClearsTheSavedChoiceFifteenthSavesNoneAndTalkFollowsLanguage() {
		// Preset to 1 so that the negative answer is seen to overwrite it with 0; the read passes
		// 1 as its default, so a deleted key would fail the test.
		PlayerPrefs.SetInt("IsDedEnabled", 1);
		var fifth = Plot<FifthLevelPlotBranch>("5");
		// The language is set after the build but before the first frame runs, and the talk still
		// comes out in Russian.
		PlayerPrefs.SetString("Language", "RUS");
		Engine.Run(0.1f);
		Assert.Equal(("имя0", "строка0"), (talks[0].name.text, talks[0].speech.text));
		Talk(talks[0]);
		fifth.SetNeg();
		Talk(talks[2]);
		Assert.Equal(0, PlayerPrefs.GetInt("IsDedEnabled", 1));
		Assert.True(canvas.activeSelf && LevelController.current.IsSpeechFinished);

		// Deleting the key first lets the fifteenth level show that it writes no choice at all.
		PlayerPrefs.DeleteKey("IsDedEnabled");
		var fifteenth = Plot<FifteenthLevelDialogue>("15");
		Engine.Run(0.1f);
		Talk(talks[0]);
		fifteenth.SetNeg();
		Talk(talks[2]);
		Assert.True(canvas.activeSelf && LevelController.current.IsSpeechFinished);
		Assert.False(PlayerPrefs.HasKey("IsDedEnabled"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void SignShowsItsTextInTheChosenLanguageOnlyWhileThePlayerIsThere() {
		PlayerPrefs.SetString("Language", "RUS");
		SpriteRenderer sprite = null;
		GameObject rus = null, en = null;
		BoxCollider2D player = null;
		Load(() => {
			sprite = Pickup<MessageLangController>(5, 0).Set("RUS", rus = Obj("Rus")).Set("EN", en = Obj("En")).GetComponent<SpriteRenderer>();
			(player = Add<BoxCollider2D>("Player")).tag = "Player";
		});
		// Moves the player and steps one frame so that the sign can react.
		void MoveTo(float x) { player.transform.position = new Vector3(x, 0, 0); Engine.Frame(); }
		Assert.False(sprite.enabled || rus.activeSelf || en.activeSelf);
		MoveTo(5);
		Assert.True(sprite.enabled && rus.activeSelf && !en.activeSelf);
		MoveTo(0);
		Assert.False(sprite.enabled || rus.activeSelf || en.activeSelf);
		// The language changes while the player is away, and the next visit shows only EN.
		PlayerPrefs.SetString("Language", "EN");
		MoveTo(5);
		Assert.True(en.activeSelf && !rus.activeSelf);
	}

	[Fact]
	public void FinalTalkWithOldManLeadsToMonologueThenTitles() {
		FinalSceneController fin = null;
		Player player = null;
		Load(() => {
			Box("Ground", 10, -0.5f, 40, 1);
			(player = Add<Player>("Player")).tag = "Player";
			player.transform.position = new Vector3(0, 0.5f, 0);
			player.GetComponent<Controller2D>().collisionMask = 1 << groundLayer;
			player.gameObject.AddComponent<Animator>();
			fin = Add<FinalSceneController>("Final");
			fin.gameObject.AddComponent<AudioSource>();
			fin.dialog = (talk = Dialogue(1)).gameObject;
			fin.Canvas = Obj("Canvas");
			fin.Player = player.gameObject;
			fin.Wife = Mover("Wife", -2).gameObject;
			Pickup<MerchEndDialog>(3, 0.5f).Set("DED", ded = Obj("OldMan")).fin = fin;
		});
		var music = fin.GetComponent<AudioSource>();
		Assert.True(music.isPlaying && !ded.activeSelf);
		// A press held for one frame; 0.8 s later the player, canvas and wife are off and the
		// dialogue has opened.
		Input.SetMouseButton(0, true);
		Engine.Frame();
		Input.SetMouseButton(0, false);
		Engine.Run(0.8f);
		Assert.False(player.enabled || fin.Canvas.activeSelf || fin.Wife.activeSelf);
		Assert.Equal(new[] { "Open" }, Anim(talk).triggers);
		Talk(talk);
		Assert.True(player.enabled && fin.Canvas.activeSelf);
		Engine.Run(1.1f);
		// 1.1 s after the talk the music has stopped and the scene is Monologue.
		Assert.True(!music.isPlaying && Scene() == "Monologue");

		Monologue text = null;
		// With time = 1, at 0.9 s the text has risen past y = 30 and the scene is still Monologue;
		// by 1.1 s it is TitlesWDed.
		Load(() => (text = Add<Monologue>("Monologue")).time = 1);
		Engine.Run(0.9f);
		Assert.True(text.transform.position.y > 30 && Scene() == "Monologue");
		Engine.Run(0.2f);
		Assert.Equal("TitlesWDed", Scene());
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void TitlesShowEveryNameInTurnWhileCharactersWalkThenReturnToMenu() {
		// Set first, so that the later check that the scene is still TitlesWDed before the final
		// fade is meaningful.
		SceneManager.SetActiveScene("TitlesWDed");
		TitlesSceneControllerWWife titles = null;
		Load(() => {
			titles = Add<TitlesSceneControllerWWife>("Titles");
			titles.gameObject.AddComponent<AudioSource>().Play();
			titles.RealblackScreen = Fader();
			// Each text starts clear, so an alpha above zero shows that the titles faded it in.
			foreach (var f in new[] { "thx", "ih", "ihdesc", "dr", "drdesc", "nik", "nikdesc" }) {
				var text = Add<Text>(f);
				text.color = Color.clear;
				titles.Set(f, text.gameObject.AddComponent<UIVisibilityController>().gameObject);
			}
			titles.wife = Mover("Wife", 4).gameObject;
			titles.man = Mover("Man", 5).gameObject;
			titles.cam = Mover("Camera", 6).gameObject;
		});
		// At 5.5 s ih shows while nik is still clear; by 22.5 s the movers are at their targets
		// and the music has stopped.
		Engine.Run(5.5f);
		Assert.True(titles.ih.GetComponent<Text>().color.a > 0 && titles.nik.GetComponent<Text>().color.a == 0);
		Engine.Run(17);
		Assert.True(titles.cam.transform.position == new Vector3(6, 0, 0) && titles.man.transform.position == new Vector3(5, 0, 0));
		Assert.False(titles.GetComponent<AudioSource>().isPlaying);
		Assert.Equal("TitlesWDed", Scene());
		// Each step runs once: only the final fade's wait is left.
		Assert.Single(Ui.Get<System.Collections.IList>(titles, "coroutines"));
		Engine.Run(1.5f);
		Assert.Equal("Menu", Scene());
		Assert.Empty(Engine.errors);
	}
}
