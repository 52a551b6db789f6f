/*
 * Builds menu scenes by hand and checks the settings panel, the first-play path, the counters and
 * safe area, the wide-screen scene choice and the spring reset. The Ui helper does the wiring:
 * Wire fills empty Inspector fields by reflection, so a component can run without its prefab.
 * Fader adds the ButtonControle whose fade scene changes wait for, and FadeOut turns that fade
 * black for one frame. Menu loads music, settings, a translated title and a button, then opens
 * settings, so each test starts with the panel shown.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest {
	/// <summary>Menu with its music, a settings panel (closed), a translated title and a button with its click sound.</summary>
	static SettingsController Menu(out Text title, out Button tap) {
		// Locals capture what the Load callback builds; the out parameters are set only after Load
		// returns.
		SettingsController settings = null;
		Text text = null;
		Button button = null;
		Load(() => {
			Scenes.Add<AudioSource>("Music").gameObject.AddComponent<MusicGlobalManager>();
			settings = Ui.Wire(Scenes.Add<SettingsController>("Settings"));
			settings.Music.GetComponent<Image>().sprite = new Sprite();
			settings.Sound.GetComponent<Image>().sprite = new Sprite();
			settings.gameObject.SetActive(false);
			text = Scenes.Add<Text>("Title");
			var lang = text.gameObject.AddComponent<Language>();
			lang.RUS_text = "Играть";
			lang.EN_text = "Play";
			button = Scenes.Add<Button>("Tap");
			button.gameObject.AddComponent<AudioSource>();
			button.gameObject.AddComponent<IsButtonTouched>();
		});
		// The frame after opening lets the panel run before the test reads its icons and texts.
		settings.OpenSettings();
		Engine.Frame();
		title = text;
		tap = button;
		return settings;
	}

	[Fact]
	public void SettingsSwitchMusicSoundLanguageAndControlScheme() {
		Load(Scenes.Launch);
		var settings = Menu(out var title, out var tap);
		var music = MusicGlobalManager.instance.GetComponent<AudioSource>();
		var click = tap.GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		Assert.Equal("Play", title.text);
		tap.onClick.Invoke();
		Assert.True(click.isPlaying);
		click.Stop();

		// Each call flips one setting: language 0 selects RUS and control scheme 2 is saved. The
		// next tap plays no click because sound is now off.
		settings.ChangeMusicSetup();
		settings.ChangeSoundSetup();
		settings.ChangeLanguageSetup(0);
		settings.ChangeControlls(2);
		tap.onClick.Invoke();
		Assert.False(music.isPlaying);
		Assert.False(click.isPlaying);
		Assert.Same(settings.crossedMusic, settings.Music.GetComponent<Image>().sprite);
		Assert.Same(settings.crossedSound, settings.Sound.GetComponent<Image>().sprite);
		Assert.Equal("Играть", title.text);
		Assert.Equal(settings.RUS.transform.position, settings.Cursor.transform.position);
		Assert.Equal("RUS", PlayerPrefs.GetString("Language"));
		Assert.Equal(2, PlayerPrefs.GetInt("ControllsType"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void SettingsShowSavedOffStatesAndAForeignLanguageTurnsEnglish() {
		// Saved off states and a language the game does not offer: the panel shows crossed icons
		// and the language falls back to EN.
		PlayerPrefs.SetInt("music", 0);
		PlayerPrefs.SetInt("sound", 0);
		PlayerPrefs.SetString("Language", "DE");
		var settings = Menu(out var title, out _);
		var musicIcon = settings.Music.GetComponent<Image>();
		var music = MusicGlobalManager.instance.GetComponent<AudioSource>();
		Assert.False(music.isPlaying);
		Assert.Same(settings.crossedMusic, musicIcon.sprite);
		Assert.Same(settings.crossedSound, settings.Sound.GetComponent<Image>().sprite);
		Assert.Equal("EN", PlayerPrefs.GetString("Language"));
		Assert.Equal("Play", title.text);
		// With no saved scheme, ControllsType reads 1.
		Assert.Equal(1, PlayerPrefs.GetInt("ControllsType"));

		settings.ChangeMusicSetup();
		settings.ChangeSoundSetup();
		// Scheme 7 is refused, and the saved scheme stays 1.
		settings.ChangeControlls(7);
		Assert.True(music.isPlaying);
		Assert.NotSame(settings.crossedMusic, musicIcon.sprite);
		Assert.True(MusicController.IsSoundOn());
		Assert.Equal(1, PlayerPrefs.GetInt("ControllsType"));
	}

	[Fact]
	public void FirstPlayShowsOpeningCutSceneWithLevelOneQueuedThenTheLevelMap() {
		FirstPlay play = null;
		// Runs on every scene load and adds a fader and FirstPlay only for Menu, so play always
		// points at the newest Menu's component.
		SceneManager.sceneLoaded += (scene, mode) => {
			if (scene.name == "Menu") { Ui.Fader(); play = Scenes.Add<FirstPlay>("Play"); }
		};
		Load(Scenes.Launch);
		Engine.Frame();
		// Saved as 2 before the first play, so the test sees FirstPlay reset the power to 0, queue
		// level 1 and set scheme 1.
		SPlayerPrefs.SetInt("specialpower", 2);
		play.Play();
		Ui.FadeOut();
		Assert.Equal("CutSceneFirst", Ui.Scene);
		Assert.Equal("1", PlayerPrefs.GetString("nextLevel"));
		Assert.Equal(0, Preferences.GetSpecialPower());
		Assert.Equal(1, PlayerPrefs.GetInt("ControllsType"));

		// Once the opening has been seen, the second Play goes straight to the level map.
		SceneManager.LoadScene("Menu");
		Engine.Run(0.04f);
		play.Play();
		Ui.FadeOut();
		Assert.Equal("LevelSelection1", Ui.Scene);
	}

	[Fact]
	public void MenuCountersShowSpellsAndGoldEveryTwoSecondsInsideTheSafeArea() {
		// The safe area starts at y 80 and is 2200 high on a 2340 screen, so the anchors become
		// 80/2340 and (80 + 2200)/2340 = 2280/2340.
		Screen.height = 2340;
		Screen.safeArea = new Rect(0, 80, 1080, 2200);
		Load(Scenes.Launch);
		MenuStats stats = null;
		SetCanvasBounds safe = null;
		Load(() => { stats = Ui.Wire(Scenes.Add<MenuStats>("Stats")); safe = Ui.Wire(Scenes.Add<SetCanvasBounds>("Safe")); });
		Assert.Equal("50", stats.Spells.text);
		Assert.Equal("0", stats.Gold.text);
		Assert.Equal(new Vector2(0, 80f / 2340), safe._panel.anchorMin);
		Assert.Equal(new Vector2(1, 2280f / 2340), safe._panel.anchorMax);

		// After 5 more spells the text still shows 50 at 1.5 s and 55 at 2.1 s, so it refreshes on
		// a two-second step.
		Preferences.AddSpell(5);
		Engine.Run(1.5f);
		Assert.Equal("50", stats.Spells.text);
		Engine.Run(0.6f);
		Assert.Equal("55", stats.Spells.text);
	}

	[Fact]
	public void WideScreenLoadsTheWideMenuAndLevelMap() {
		// 2340 by 1080 is wider than tall. Launch loads MenuWide and saves aspectratio 1, and a
		// request for LevelSelection1 ends in the wide level map.
		Screen.width = 2340;
		Screen.height = 1080;
		Load(Scenes.Launch);
		Assert.Equal("MenuWide", Ui.Scene);
		Assert.Equal(1, PlayerPrefs.GetInt("aspectratio"));
		Load(() => Ui.Fader());
		ButtonControle.current.Loadscene("LevelSelection1");
		Ui.FadeOut();
		Assert.Equal("LevelSelectionWide", Ui.Scene);
	}

	[Fact]
	public void SpringComesBackOnlyWhenBothItsCollidersAreOff() {
		SpringContriller spring = null;
		Load(() => spring = Ui.Wire(Scenes.Add<SpringContriller>("Spring")));
		// With only one collider off it stays off; once both are off, one frame turns both back
		// on.
		spring.coll.enabled = false;
		Engine.Frame();
		Assert.False(spring.coll.enabled);
		spring.boxcoll.enabled = false;
		Engine.Frame();
		Assert.True(spring.coll.enabled && spring.boxcoll.enabled);
	}
}

/// <summary>The host's part for menu scenes: Inspector fields and the fade that scene changes wait for.</summary>
static class Ui {
	/// <summary>Sets each empty Inspector field of c to a new object named after it: a GameObject field gets a UI
	/// object with an Image, a component field a new object with that component, a Sprite field a sprite.</summary>
	public static T Wire<T>(T c) where T : Component {
		// Private fields count only when marked SerializeField, as the Inspector would show them.
		// Fields already holding a value are kept, and value-type fields never read as null, so
		// they are always skipped.
		foreach (var f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
			if ((!f.IsPublic && !f.IsDefined(typeof(SerializeField))) || f.GetValue(c) != null) continue;
			// A GameObject field gets a new object carrying an Image, named after the field.
			if (f.FieldType == typeof(GameObject)) f.SetValue(c, Scenes.Add<Image>(f.Name).gameObject);
			else if (typeof(Component).IsAssignableFrom(f.FieldType)) f.SetValue(c, Scenes.Obj(f.Name).AddComponent(f.FieldType));
			else if (f.FieldType == typeof(Sprite)) f.SetValue(c, new Sprite());
		}
		return c;
	}

	/// <summary>A field that the Inspector set and the script keeps private.</summary>
	public static T Get<T>(object o, string field) {
		// Looks up a non-public instance field on the runtime type; a wrong name makes GetField
		// return null and the call throw.
		return (T)o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
	}

	/// <summary>The scene's ButtonControle with its fade animator and black image.</summary>
	public static ButtonControle Fader() {
		var buttons = Scenes.Add<ButtonControle>("Buttons");
		buttons.anim = Scenes.Add<Animator>("Fade");
		buttons.black = buttons.anim.gameObject.AddComponent<Image>();
		// Starts transparent, so nothing counts as faded until FadeOut sets it to black.
		buttons.black.color = Color.clear;
		return buttons;
	}

	/// <summary>The fade animation reaches black; the scene change it waited for happens this frame.</summary>
	public static void FadeOut() {
		ButtonControle.current.black.color = Color.black;
		Engine.Frame();
	}

	/// <summary>
	/// Name of the active scene, which tests compare after a fade.
	/// </summary>
	public static string Scene { get { return SceneManager.GetActiveScene().name; } }
}
