/*
 * A per-level singleton, published as current in Awake, that holds the hero's lives, special-power
 * charges, spells and gold, and drives the heart HUD. Awake loads spells and gold from Preferences
 * and the power-up levels from PlayerPrefs JSON. Start reads health from HeroStats, lays out the
 * hearts and picks the active power's UI. OnHeroDeath lowers the lives and darkens the matching
 * heart. At zero it stops powers, raises "OnPlayerDie" and plays death visuals, then after
 * timeDeathParticle seconds reloads the scene, respawns at lastCheckpoint (at most three times in
 * a row) or raises "OnRevive". OnHeroDeathInWater makes the same choice at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Debug = UnityEngine.Debug;
using Component = UnityEngine.Component;
public class LevelController : MonoBehaviour {
	/// <summary>
	/// Incremented on every checkpoint respawn and never reset here.
	/// </summary>
	[HideInInspector]
	public int RevivesNum;
	/// <summary>
	/// Stays -1 until SetInjureType is called; with -1, DeathPlayerAnimations neither hides the
	/// player nor spawns pieces, but still starts LaunchReviving.
	/// </summary>
	int injureType = -1;//fairyblast = 0, mecha cut=1
	/// <summary>
	/// The PressToStart object, found in Start and shown again on each checkpoint respawn.
	/// </summary>
	GameObject blackStartScreen;
	PauseActivities pauseGUI;
	int NumOfLevel;
	/// <summary>
	/// Parses the active scene name as an int, for example scene "5" gives 5; a non-numeric name
	/// makes int.Parse throw.
	/// </summary>
	public int GetLevelNum(){
		NumOfLevel = int.Parse (SceneManager.GetActiveScene ().name);
		return NumOfLevel;
	}
	/// <summary>
	/// Health read in Start; lives are refilled to it on a checkpoint respawn, and it chooses the
	/// 3- or 4-heart layout in restoreOneLife.
	/// </summary>
	int maxHp;
	[HideInInspector]
	public GameObject lastCheckpoint = null;
	/// <summary>
	/// Checkpoint respawns since the last "OnRevive"; at 3 the next death takes the "OnRevive"
	/// branch, which resets it.
	/// </summary>
	int checkpointRevives;
	[HideInInspector]
	public float timeDeathParticle=3f;
	/// <summary>
	/// The right heart darkens when lives reach 0, the center heart at 1 and the left heart at 2.
	/// </summary>
	public GameObject rightHeart;
	public GameObject centerHeart;
	public GameObject leftHeart;
	/// <summary>
	/// Darkened when lives reach 3, which happens only with 4 max health.
	/// </summary>
	public GameObject Heart;//for 4 hp
	/// <summary>
	/// Shown when health is 3 and hidden when it is 4.
	/// </summary>
	GameObject grayHeart;
	Animator leftHeaAnim;
	Animator centerHeaAnim;
	Animator rightHeaAnim;
	Animator HeaAnim;//For 4 hp
	public GameObject DeathMenu;
	public GameObject Notification;
	public GameObject powerCount;
	Text powerCountText;
	public GameObject breakEnemy;
	public GameObject inver;
	public GameObject restore;
	public GameObject Player;
	[HideInInspector]
	public Transform playerTransform;
	public PowerUp[] powerUPs;
	public Text text;
	public Text goldText;
	/// <summary>
	/// Replaced with a new SecureInt on resets rather than assigned a plain int.
	/// </summary>
	public SecureInt lifes;
	/// <summary>
	/// Charges of the selected special power; starts at that power-up's level.
	/// </summary>
	public int power;
	/// <summary>
	/// spells and goldIngots mirror the totals, but the labels are always read back from
	/// Preferences.
	/// </summary>
	SecureInt spells;
	SecureInt goldIngots;
	public GameObject UpPartOfHero;
	public GameObject DownPartHero;
	public GameObject CutHeroParticles;
	/// <summary>
	/// Sets current first so other scripts can reach it; the scene must hold a GrayHeart, and
	/// "InfoPowerUp" must hold a JSON PowerUpCollection.
	/// </summary>
	void Awake()
	{
		current = this;
		LevelAnalytics = GetLevelNum ();
		LevelAnalyticsString = SceneManager.GetActiveScene ().name;
		grayHeart = FindObjectOfType<GrayHeart> ().gameObject;
			text.text = ""+Preferences.GetSpells ();
		spells = new SecureInt (Preferences.GetSpells ());
		goldText.text = ""+Preferences.GetGold();
		goldIngots = new SecureInt (Preferences.GetGold ());
		
		// Caps the frame rate at 60.
		Application.targetFrameRate = 60;
		string jsonString=PlayerPrefs.GetString("InfoPowerUp",null);
		powerUPs = JsonUtility.FromJson<PowerUpCollection>(jsonString).powerUps;
		powerCountText = powerCount.GetComponent<Text> ();

		leftHeaAnim = leftHeart.GetComponent<Animator> ();
		centerHeaAnim = centerHeart.GetComponent<Animator> ();
		rightHeaAnim = rightHeart.GetComponent<Animator> ();
		HeaAnim = Heart.GetComponent<Animator> ();

		// Player is optional here; without it playerTransform stays null.
		if (Player) {
			playerTransform = Player.transform;
		}
	}
	/// <summary>
	/// Switches the power at runtime: shows the chosen button, resets power to that power-up's
	/// level, stops the other powers' running effects and hides their buttons. An id outside 0–2
	/// changes nothing.
	/// </summary>
	public void ChangeSpecialPower()
	{
		switch (Preferences.GetSpecialPower())
		{
		case 0:
			inver.SetActive (true);
			Notification.SetActive (true);
			powerCount.SetActive (true);
			// The powerUPs index equals the power id, so the array needs at least three entries.
			power = powerUPs [0].level;
			powerCountText.text = "" + power;
			SpecialPower.current.stopBreakingEnemy ();
			breakEnemy.SetActive (false);
			restore.SetActive (false);
			break;
		case 1:
			breakEnemy.SetActive (true);
			Notification.SetActive (true);
			powerCount.SetActive (true);
			power = powerUPs [1].level;
			powerCountText.text = "" + power;
			SpecialPower.current.stopInvulnerability ();
			inver.SetActive (false);
			restore.SetActive (false);
			break;
		case 2:
			restore.SetActive (true);
			Notification.SetActive (true);
			powerCount.SetActive (true);
			power = powerUPs [2].level;
			powerCountText.text = "" + power;
			SpecialPower.current.stopInvulnerability ();
			SpecialPower.current.stopBreakingEnemy ();
			inver.SetActive (false);
			breakEnemy.SetActive (false);
			break;
		}
	}
	/// <summary>
	/// Static and set in Start by FindObjectOfType; SetCameraTarget needs it set.
	/// </summary>
	[HideInInspector]
	public static FollowCamera cam;
	public static LevelController current;
	[HideInInspector]
	public int LevelAnalytics;
	[HideInInspector]
	public string LevelAnalyticsString;
	public void SetCameraTarget(Transform tar)
	{
		cam.SetTarget (tar);
	}
	/// <summary>
	/// Runs after every Awake, so HeroStats.current must already be set.
	/// </summary>
	void Start()
	{
		lifes = new SecureInt (HeroStats.current.Health);
		maxHp = HeroStats.current.Health;
		if (GetLevelNum () == 1) {
			AppMetrica.Instance.ReportEvent ("Player Started Level: 1");
		}
		blackStartScreen=FindObjectOfType<PressToStart> ().gameObject;
		// The start overlay stays visible only if IsSpeechFinished is already true.
		if (!IsSpeechFinished) {
			blackStartScreen.SetActive (false);
		}
		pauseGUI = FindObjectOfType<PauseActivities> ();
		cam = FindObjectOfType<FollowCamera> ();
        // When it is 1, AddSpell doubles pickups worth exactly 1.
        isDouble = PlayerPrefs.GetInt("doublespell", 0);
		// Same selection as ChangeSpecialPower but with no stop calls, since no power is running
		// yet.
		switch (Preferences.GetSpecialPower())
		{
		case 0:
			inver.SetActive (true);
			Notification.SetActive (true);
			powerCount.SetActive (true);
			power = powerUPs [0].level;
			powerCountText.text = "" + power;
			breakEnemy.SetActive (false);
			restore.SetActive (false);
			break;
		case 1:
			breakEnemy.SetActive (true);
			Notification.SetActive (true);
			powerCount.SetActive (true);
			power = powerUPs [1].level;
			powerCountText.text = "" + power;
			inver.SetActive (false);
			restore.SetActive (false);
			break;
		case 2:
			restore.SetActive (true);
			Notification.SetActive (true);
			powerCount.SetActive (true);
			power = powerUPs [2].level;
			powerCountText.text = "" + power;
			inver.SetActive (false);
			breakEnemy.SetActive (false);
			break;
		}
		// Any other health leaves the hearts' visibility as it is in the scene.
		if (lifes.GetValue () == 3) {
			leftHeart.SetActive (true);
			centerHeart.SetActive (true);
			rightHeart.SetActive (true);
			grayHeart.SetActive (true);
		} else if(lifes.GetValue()==4){
			leftHeart.SetActive (true);
			centerHeart.SetActive (true);
			rightHeart.SetActive (true);
			Heart.SetActive (true);
			grayHeart.SetActive (false);
		}
	}
	/// <summary>
	/// Expects lifes to be refilled first; it clears "destroy" on three hearts for 3 lives and on
	/// all four (reactivating them) for 4, and does nothing otherwise.
	/// </summary>
	public void restoreLifes()
	{
		if (lifes.GetValue () == 3) {
			leftHeaAnim.SetBool ("destroy", false);
			centerHeaAnim.SetBool ("destroy", false);
			rightHeaAnim.SetBool ("destroy", false);
		}
		if (lifes.GetValue () == 4) {
			leftHeart.SetActive (true);
			centerHeart.SetActive (true);
			rightHeart.SetActive (true);
			Heart.SetActive (true);
			leftHeaAnim.SetBool ("destroy", false);
			centerHeaAnim.SetBool ("destroy", false);
			rightHeaAnim.SetBool ("destroy", false);
			HeaAnim.SetBool ("destroy", false);
		}
	}
	/// <summary>
	/// Restores the heart lost when lives fell to the current count, without changing lifes, so
	/// call it before incrementing. With 1 life it undoes the center heart; at full health nothing
	/// matches.
	/// </summary>
	public void restoreOneLife()
	{
		if (maxHp == 3) {
			switch (lifes.GetValue ()) {
			case 0:
				rightHeaAnim.SetBool ("destroy", false);
				break;
			case 1:
				centerHeaAnim.SetBool ("destroy", false);
				break;
			case 2:
				leftHeaAnim.SetBool ("destroy", false);
				break;
			}
		}
		if (maxHp == 4) {
			switch (lifes.GetValue ()) {
			case 0:
				rightHeaAnim.SetBool ("destroy", false);
				break;
			case 1:
				centerHeaAnim.SetBool ("destroy", false);
				break;
			case 2:
				leftHeaAnim.SetBool ("destroy", false);
				break;
			case 3:
				HeaAnim.SetBool ("destroy", false);
				break;
			}
		}
	}
	/// <summary>
	/// Makes the death sequence run once; LaunchReviving clears it.
	/// </summary>
	bool IsDead = false;

	/// <summary>
	/// Floors at 0: a call at 0 changes nothing.
	/// </summary>
	public void DecreaseAmountOfPower()
	{
		if (power > 0) {
			power--;
			powerCountText.text = "" + power;
		}
	}
	/// <summary>
	/// No upper bound; adds 1 by default.
	/// </summary>
	public void IncreaseAmountOfPower(int pow=1)
	{
		power+=pow;
		powerCountText.text = "" + power;
	}
	/// <summary>
	/// Sets rather than adds; defaults to 1.
	/// </summary>
	public void RestoreFullAmountOfPower(int pow=1)
	{
		power=pow;
		powerCountText.text = "" + power;
	}
	public bool IsSpeechFinished = false;
	/// <summary>
	/// Lowers lives by one, never below 0, then branches on the new count. With 3 max health, 3→2
	/// darkens the left heart, 2→1 the center heart and 1→0 the right heart and starts death. With
	/// 4 max, 4→3 darkens Heart. Further calls at 0 redarken the right heart, but IsDead blocks a
	/// second sequence.
	/// </summary>
	public void OnHeroDeath()
	{
		if (lifes.GetValue () > 0) {
			lifes--;
		}
		if (lifes.GetValue () == 0) {
			rightHeaAnim.SetBool("destroy",true);
			if (!IsDead) {
				SpecialPower.current.stopBreakingEnemy ();
				SpecialPower.current.stopInvulnerability ();
				EventManager.Invoke ("OnPlayerDie");
				AppMetrica.Instance.ReportEvent ("Played Died on Level: "+GetLevelNum());

				// Hit and death sounds differ only for injure type 0; type 1 adds nothing.
				if (injureType == 0) {//fairy blast
					PlayerSound.current.PlayDie ();
				} else if (injureType == 1) {//mecha cut

				}
				PlayerSound.current.PlayDie ();

				// Hides the player, spawns debris and schedules LaunchReviving; IsDead is set
				// right after.
				DeathPlayerAnimations ();
				IsDead = true;
			}
		} else if (lifes.GetValue () == 1) {
			if (injureType == 0) {
				PlayerSound.current.PlayHit ();
			} else if (injureType == 1) {

			}
			centerHeaAnim.SetBool ("destroy", true);
		} else if (lifes.GetValue () == 2) {
			if (injureType == 0) {
				PlayerSound.current.PlayHit ();
			} else if (injureType == 1) {

			}
			leftHeaAnim.SetBool ("destroy", true);
		}
		else if(maxHp==4 && lifes.GetValue()==3){
			if (injureType == 0) {
				PlayerSound.current.PlayHit ();
			} else if (injureType == 1) {

			}
			HeaAnim.SetBool ("destroy", true);
		}
	}
	/// <summary>
	/// Zeroes the lives and, with no IsDead guard and no delay, makes the same three-way choice as
	/// LaunchReviving: reload the scene, respawn at the checkpoint, or raise "OnRevive".
	/// </summary>
	public void OnHeroDeathInWater()
	{
		lifes = new SecureInt (0);
		SpecialPower.current.stopBreakingEnemy ();
		SpecialPower.current.stopInvulnerability ();
		AppMetrica.Instance.ReportEvent ("Played Died on Level: "+GetLevelNum());
        // With no checkpoint reached, the level restarts from scratch.
        if (checkpointRevives < 3 && lastCheckpoint == null)
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
		// Checkpoint revives are capped: after three, checkpointRevives reaches 3 and the "OnRevive"
		// branch runs instead.
		else if (lastCheckpoint && checkpointRevives<3 && lastCheckpoint!=null) {
			// Refills lives before restoreLifes, which reads the count to pick the hearts.
			lifes = new SecureInt (maxHp);
			restoreLifes ();
			// Broken platforms come back so the route from the checkpoint can be passed again.
			RenewBrokenPlatform.current.RenewPlatforms ();
			// Clearing these makes the player wait for a fresh start while the overlay shows.
			Player.GetComponent<Player>().isStarted = false;
			Player.GetComponent<Player>().clicked = false;
			// Puts the player's center at the checkpoint's x and at its collider bottom plus half
			// the player's height. For example, a checkpoint collider centered at y 2 with height
			// 4 has its bottom at 0, and a player 2 high gets y 1. The z is kept.
			Player.transform.position = new Vector3 (current.lastCheckpoint.transform.position.x, current.lastCheckpoint.GetComponent<BoxCollider2D> ().bounds.center.y - current.lastCheckpoint.GetComponent<BoxCollider2D> ().bounds.size.y / 2 + current.Player.GetComponent<BoxCollider2D> ().bounds.size.y / 2, current.Player.transform.position.z);
			blackStartScreen.SetActive (true);
			RevivesNum++;
			checkpointRevives++;
		}
		else
        {
			EventManager.Invoke ("OnRevive");
			Debug.Log("INVOKE");
			// Reset so a later death can use checkpoint respawns again.
			checkpointRevives = 0;
		}
	}
	/// <summary>
	/// Reloads both labels from Preferences after something else changes them.
	/// </summary>
	public void renewLabels()
	{
		text.text = ""+Preferences.GetSpells ();
		goldText.text = ""+Preferences.GetGold ();
	}
	int isDouble;
	/// <summary>
	/// Writes Preferences and the mirror together. With isDouble 1, a pickup of 1 adds 2, while a
	/// pickup of 5 still adds 5.
	/// </summary>
	public void AddSpell(int AddSpells)
	{
		
		Preferences.AddSpell (AddSpells);
		spells = new SecureInt (spells.GetValue ()+ AddSpells);
		if (isDouble == 1) {
			if (AddSpells == 1) {
				Preferences.AddSpell (AddSpells);
				spells = new SecureInt (spells.GetValue () + AddSpells);
			}
		}
		text.text = ""+Preferences.GetSpells ();

	}

    /// <summary>
    /// Both getters read Preferences, not the local mirrors.
    /// </summary>
    public int GetSpells()
    {
        return Preferences.GetSpells();
    }

    public int GetGold()
    {
        return Preferences.GetGold();
    }

	/// <summary>
	/// Unlike AddSpell, it is never doubled.
	/// </summary>
	public void AddGold(int Addgold)
	{
		Preferences.AddGold (Addgold);
		goldIngots = new SecureInt (goldIngots.GetValue () + Addgold);
		goldText.text=""+Preferences.GetGold ();

	}
	/// <summary>
	/// Call before OnHeroDeath; the value picks the death visuals and hit sounds.
	/// </summary>
	public void SetInjureType(int injure)
	{
		injureType = injure;
	}
	/// <summary>
	/// Type 0 hides the player and spawns the upper half 1 unit above the lower half; type 1 spawns
	/// cut particles; other values leave the player visible. LaunchReviving is started in every
	/// case.
	/// </summary>
	public void DeathPlayerAnimations()
	{
		switch (injureType) {
		case 0:
			Player.SetActive (false);
			Instantiate (UpPartOfHero.gameObject, Player.transform.position+new Vector3(0,1f,0), Player.transform.rotation);
			Instantiate (DownPartHero.gameObject, Player.transform.position, Player.transform.rotation);
			break;
		case 1:
			Player.SetActive (false);
			Instantiate (CutHeroParticles.gameObject, Player.transform.position, Player.transform.rotation);
			break;
		}
		StartCoroutine (LaunchReviving());

	}
	/// <summary>
	/// After the particle delay it makes the same choice as OnHeroDeathInWater, but it reactivates
	/// the Player that DeathPlayerAnimations hid and clears IsDead, and it does not renew
	/// platforms.
	/// </summary>
	IEnumerator LaunchReviving()
	{
		yield return new WaitForSeconds (timeDeathParticle);
		if (checkpointRevives < 3 && lastCheckpoint == null)
		{
			SceneManager.LoadScene(SceneManager.GetActiveScene().name);
		} else if (lastCheckpoint && checkpointRevives < 3 && lastCheckpoint != null) {
			current.lifes = new SecureInt (maxHp);
			current.restoreLifes ();
			current.Player.SetActive (true);
			current.Player.GetComponent<Player>().isStarted = false;
			current.Player.GetComponent<Player>().clicked = false;
			current.Player.transform.position = new Vector3 (lastCheckpoint.transform.position.x, lastCheckpoint.GetComponent<BoxCollider2D> ().bounds.center.y - lastCheckpoint.GetComponent<BoxCollider2D> ().bounds.size.y / 2 + Player.GetComponent<BoxCollider2D> ().bounds.size.y / 2, current.Player.transform.position.z);
			blackStartScreen.SetActive (true);
			RevivesNum++;
			checkpointRevives++;
			// Cleared so the next death runs the full sequence again.
			IsDead = false;
		}
		else {
			EventManager.Invoke ("OnRevive");
			IsDead = false;
			checkpointRevives = 0;
		}
	}
}
