// The host's part of a scene load: builds a scene's objects in code and sets the fields that the
// Inspector would set, the way the engine does when it loads the scene.
using UnityEngine;
using UnityEngine.UI;

public class LevelScene {
	public LevelController controller;
	public Player player;
	public ButtonControle buttons;
	public GameObject ground;
	public GameObject prefabs;
	public Image black;
}

public static class Scenes {
	public const int groundLayer = 8;

	public static GameObject Obj(string name, Transform parent = null) {
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		return go;
	}

	public static T Add<T>(string name, Transform parent = null) where T : Component {
		return Obj(name, parent).AddComponent<T>();
	}

	/// <summary>The launch scene: first-launch seeding, then the screen-ratio choice of the menu.</summary>
	public static void Launch() {
		var launch = Obj("Launch");
		launch.AddComponent<FirstLaunchDataSupport>();
		launch.AddComponent<AspectRatioSetter>();
	}

	/// <summary>A solid box on the ground layer, centre (x, y), size (w, h).</summary>
	public static GameObject Box(string name, float x, float y, float w, float h) {
		var box = Add<BoxCollider2D>(name);
		box.size = new Vector2(w, h);
		box.transform.position = new Vector3(x, y, 0);
		box.gameObject.layer = groundLayer;
		return box.gameObject;
	}

	/// <summary>A trigger pickup or hazard of type T at (x, y), with a sprite.</summary>
	public static T Pickup<T>(float x, float y, string tag = "Untagged") where T : Component {
		var item = Add<T>(typeof(T).Name);
		item.transform.position = new Vector3(x, y, 0);
		item.tag = tag;
		item.gameObject.AddComponent<SpriteRenderer>();
		item.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
		return item;
	}

	/// <summary>An inactive holder keeps prefabs out of the scene; a copy of one is active.</summary>
	public static GameObject Prefab(LevelScene level, string name) {
		var prefab = Obj(name, level.prefabs.transform);
		prefab.AddComponent<ParticleSystem>();
		return prefab;
	}

	/// <summary>Level scene: the controller and its UI, the player on a long ground box at y = 0.</summary>
	public static LevelScene Level() {
		var level = new LevelScene();
		level.prefabs = Obj("Prefabs");
		level.prefabs.SetActive(false);
		level.ground = Box("Ground", 50, -0.5f, 200, 1);

		var ui = Obj("Canvas").transform;
		var lc = level.controller = Add<LevelController>("LevelController");
		lc.leftHeart = Add<Animator>("LeftHeart", ui).gameObject;
		lc.centerHeart = Add<Animator>("CenterHeart", ui).gameObject;
		lc.rightHeart = Add<Animator>("RightHeart", ui).gameObject;
		lc.Heart = Add<Animator>("FourthHeart", ui).gameObject;
		Add<GrayHeart>("GrayHeart", ui);
		lc.text = Add<Text>("Spells", ui);
		lc.goldText = Add<Text>("Gold", ui);
		lc.powerCount = Add<Text>("PowerCount", ui).gameObject;
		lc.Notification = Obj("Notification", ui);
		lc.inver = Obj("Shield", ui);
		lc.breakEnemy = Obj("BreakEnemy", ui);
		lc.restore = Obj("Restore", ui);
		lc.DeathMenu = Obj("DeathMenu", ui);
		lc.UpPartOfHero = Prefab(level, "UpPart");
		lc.DownPartHero = Prefab(level, "DownPart");
		lc.CutHeroParticles = Prefab(level, "CutParticles");
		Add<PressToStart>("PressToStart", ui);
		var game = lc.gameObject;
		game.AddComponent<HeroStats>();
		game.AddComponent<LevelDataManager>();
		game.AddComponent<LevelSuccessHandler>();
		game.AddComponent<AudioSource>();
		game.AddComponent<AllCollectableMusicParticles>().spellSound = new AudioClip();
		game.AddComponent<Particles>().deathParticle = Prefab(level, "Death").GetComponent<ParticleSystem>();
		game.AddComponent<RenewBrokenPlatform>().platforms = new GameObject[0];
		Add<FollowCamera>("Camera").gameObject.AddComponent<Camera>();

		var player = level.player = Add<Player>("Player");
		player.tag = "Player";
		player.transform.position = new Vector3(0, 0.5f, 0);
		player.GetComponent<Controller2D>().collisionMask = 1 << groundLayer;
		player.gameObject.AddComponent<Animator>();
		player.gameObject.AddComponent<PlayerSound>();
		var power = player.gameObject.AddComponent<SpecialPower>();
		power.healParticles = Prefab(level, "Heal");
		power.destroyLight = Obj("DestroyLight", player.transform);
		power.DestroyAnimationPrefab = Prefab(level, "EnemyBreak");
		power.DestroyAnimationPrefab.AddComponent<DestroyEnemyAnimation>();
		power.InvulnerableTime = 3;
		player.pauseBetweenDeath = 1;
		lc.Player = player.gameObject;

		var buttons = level.buttons = Add<ButtonControle>("Buttons", ui);
		buttons.Player = player;
		buttons.sr = player.GetComponent<SpriteRenderer>();
		buttons.anim = Add<Animator>("Fade", ui);
		buttons.black = level.black = buttons.anim.gameObject.AddComponent<Image>();
		buttons.black.color = new Color(0, 0, 0, 0);
		buttons.blackScreen = Obj("BlackScreen", ui);
		return level;
	}

	/// <summary>A spell pickup at (x, y) with its pickup effect and "+1" text.</summary>
	public static Spell Spell(LevelScene level, float x, float y) {
		var spell = Pickup<Spell>(x, y);
		spell.deathParticle = Prefab(level, "SpellEffect");
		spell.ChildTextMesh = Add<TextMesh>("Text", spell.transform).gameObject;
		return spell;
	}
}
