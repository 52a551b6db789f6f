/*
 * Runs a repeating timed spell bonus. PlayDate in PlayerPrefs holds the next claim time as text,
 * and Start seeds it with a fixed past date and day 0 when it is missing. FixedUpdate counts down
 * to that time about once a second and shows NOW! and BONUS! once it passes. OpenDailyBonus uses
 * those labels and CheckBonus to decide whether to offer the claim button. ClaimReward moves
 * PlayDate to one hour from now, advances the day counter, grants that many spells and schedules a
 * reminder notification.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DailyBonus : MonoBehaviour {
	
	public GameObject BlackScreen;

	public Text timeLabel;
	public Text timeLabelNearButton;
	public GameObject thisGUI;
	public GameObject done1;
	public GameObject done2;
	public GameObject done3;
	public GameObject done4;
	public GameObject claim;
	public GameObject cross;

	/// <summary>
	/// Seconds left until the next label refresh; it counts down from checkTime.
	/// </summary>
	float timeToCheck;
	private int currentDay;
	float checkTime = 1f;

	private string stringDate;
	private DateTime oldDate;
	private DateTime newDate;


	void Awake(){
	}

	void Start () {
		// Check If have the info on device

		stringDate = PlayerPrefs.GetString ("PlayDate", null);
		// Both null and empty are treated as a first run.
		if (stringDate == null || stringDate == string.Empty) {
			string origDate = "05/05/2005";
			DateTime date1 = Convert.ToDateTime (origDate);
			// Dates are stored as text through Convert, which uses the current culture both when
			// writing and when reading.
			string defaultDate = Convert.ToString (date1);
			PlayerPrefs.SetString ("PlayDate", defaultDate);
			PlayerPrefs.Save ();

			PlayerPrefs.SetInt ("currentDayOfDailyBonus", 0);
			PlayerPrefs.Save ();
		}

		stringDate = PlayerPrefs.GetString ("PlayDate");
		oldDate = Convert.ToDateTime (stringDate);
	}

	private void CheckDay() {
		currentDay = PlayerPrefs.GetInt ("currentDayOfDailyBonus", 0);
		// Days 1 to 3 tick that many done marks; day 4 and day 0 show none.
		switch (currentDay) {
		case 0:
			done1.SetActive (false);
			done2.SetActive (false);
			done3.SetActive (false);
			done4.SetActive (false);
			break;
		case 1:
			done1.SetActive (true);
			done2.SetActive (false);
			done3.SetActive (false);
			done4.SetActive (false);
			break;
		case 2:
			done1.SetActive (true);
			done2.SetActive (true);
			done3.SetActive (false);
			done4.SetActive (false);
			break;
		case 3:
			done1.SetActive (true);
			done2.SetActive (true);
			done3.SetActive (true);
			done4.SetActive (false);
			break;
		case 4:
			done1.SetActive (false);
			done2.SetActive (false);
			done3.SetActive (false);
			done4.SetActive (false);
			break;
		}
	}

	public void OpenDailyBonus() {
		BlackScreen.SetActive (true);
		thisGUI.SetActive (true);

		CheckBonus ();
		CheckDay ();


		// CheckBonus enables the claim only once PlayDate is at least an hour past; this label
		// test also enables it as soon as the countdown has run out.
		if ((timeLabel.text.Equals ("NOW!")) || timeLabelNearButton.text.Equals ("BONUS!")) {
			claim.SetActive (true);
		}
	}

	public void CloseDailyBonus() {
		BlackScreen.SetActive (false);
		Debug.Log (Preferences.GetSpells ());
		thisGUI.SetActive (false);
	}

	public void ClaimReward() {
		addOneDay ();
		// Read after addOneDay, so the reward uses the new day: a stored 2 becomes 3 and grants 3
		// spells.
		currentDay = PlayerPrefs.GetInt ("currentDayOfDailyBonus", 0);
		Debug.Log ("Current day: " + currentDay);
		switch (currentDay) {
		case 1:			
			Preferences.AddSpell (1);
			PushNotif ();
			break;
		case 2:
			Preferences.AddSpell (2);
			PushNotif ();
			break;
		case 3:
			Preferences.AddSpell (3);
			PushNotif ();
			break;
		case 4:
			Preferences.AddSpell (4);
			PushNotif ();
			break;
		}

		CloseDailyBonus ();
	}

	private void PushNotif() {
		// The reminder delay is two hours for the RUS language setting and one hour otherwise; the
		// Id is a random value from 0 to int.MaxValue minus 1.
		if (PlayerPrefs.GetString ("Language").Equals ("RUS")) {

			Assets.SimpleAndroidNotifications.NotificationParams param = new Assets.SimpleAndroidNotifications.NotificationParams
			{
				Id = UnityEngine.Random.Range(0, int.MaxValue),
				Delay = System.TimeSpan.FromHours(2),
				Title = ("Получи элексиры"),
				Message = "Собери свои бонусные зелья!",
				Ticker = "Собери свои бонусные зелья!",
				Sound = true,
				Vibrate = true,
				Light = true,
				SmallIcon = Assets.SimpleAndroidNotifications.NotificationIcon.Event,
				SmallIconColor = new Color(0.5f, 0.5f, 0),
				LargeIcon = "app_icon"
			};
			Assets.SimpleAndroidNotifications.NotificationManager.SendCustom(param);

		} else {
			Assets.SimpleAndroidNotifications.NotificationParams param = new Assets.SimpleAndroidNotifications.NotificationParams
			{
				Id = UnityEngine.Random.Range(0, int.MaxValue),
				Delay = System.TimeSpan.FromHours(1),
				Title = ("Take spells"),
				Message = "Your bonus spells are ready to collect!",
				Ticker = "Your bonus spells are ready to collect!",
				Sound = true,
				Vibrate = true,
				Light = true,
				SmallIcon = Assets.SimpleAndroidNotifications.NotificationIcon.Event,
				SmallIconColor = new Color(0.5f, 0.5f, 0),
				LargeIcon = "app_icon"
			};
			Assets.SimpleAndroidNotifications.NotificationManager.SendCustom(param);
		}
	}

	public void CheckBonus() {
		// GetInformation
		stringDate = PlayerPrefs.GetString ("PlayDate");
		oldDate = Convert.ToDateTime (stringDate);

		DateTime newDate = DateTime.Now;
		TimeSpan elapsed = newDate.Subtract (oldDate);
	
		// Elapsed time is measured from the stored next-claim time, so being 90 minutes past it
		// gives 1.5 hours and shows the claim.
		if (elapsed.TotalHours >= 1) {
			claim.SetActive (true);
		} else if (elapsed.TotalHours < 1) {
			claim.SetActive (false);
		}
	}

	private void renewTime(){
		stringDate = PlayerPrefs.GetString ("PlayDate");
		oldDate = Convert.ToDateTime (stringDate);
	}

	private void addOneDay() {
		DateTime nextClaim = DateTime.Now;
		// PlayDate becomes the next claim time, one hour from now.
		nextClaim = nextClaim.AddHours (1);
		string stringDate = Convert.ToString (nextClaim);
		PlayerPrefs.SetString ("PlayDate", stringDate);
		PlayerPrefs.Save ();
		oldDate = oldDate.AddHours (1);
		renewTime ();
		// The day counter runs 1, 2, 3, 4 and then back to 1; any stored value outside 0 to 3 also
		// restarts at 1.
		if (PlayerPrefs.GetInt ("currentDayOfDailyBonus", 0) < 4 && PlayerPrefs.GetInt ("currentDayOfDailyBonus", 0) >= 0) {
			PlayerPrefs.SetInt ("currentDayOfDailyBonus", PlayerPrefs.GetInt ("currentDayOfDailyBonus", 0) + 1);
			PlayerPrefs.Save ();
		} else {
			PlayerPrefs.SetInt ("currentDayOfDailyBonus", 1);
			PlayerPrefs.Save ();
		}
	}

	/// <summary>
	/// Runs the same reward steps as ClaimReward, only when the argument is true, and does not
	/// close the panel.
	/// </summary>
	private void getReward(bool i) {
		if (i) {
			addOneDay ();
			currentDay = PlayerPrefs.GetInt ("currentDayOfDailyBonus", 0);
			Debug.Log ("Current day: " + currentDay);
			switch (currentDay) {
			case 1:
				Preferences.AddSpell (1);
				PushNotif ();
				break;
			case 2:
				Preferences.AddSpell (2);
				PushNotif ();
				break;
			case 3:
				Preferences.AddSpell (3);
				PushNotif ();
				break;
			case 4:
				Preferences.AddSpell (4);
				PushNotif ();
				break;
			}
		}
	}

	void FixedUpdate () {
		// Inside FixedUpdate, Time.deltaTime returns the fixed step, so subtracting it from a
		// one-second budget refreshes the labels about once a second.
		if (timeToCheck > 0) {
			timeToCheck -= Time.deltaTime;
		} else {
			timeToCheck = checkTime;
			newDate = DateTime.Now;
			// Time left until the stored claim time.
			TimeSpan timeLeft = oldDate.Subtract (newDate);
			int hours = timeLeft.Hours;
			int minutes = timeLeft.Minutes;
			int seconds = timeLeft.Seconds;

			// Before the claim time all parts are zero or positive, and after it they turn
			// negative. Numbers are not padded, so 1 h 5 min 3 s shows 1:5:3 and 7 min 9 s shows
			// 7:9.
			if (seconds >= 0) {
				if (hours > 0) {
					timeLabel.text = "" + hours + ":" + minutes + ":" + seconds;
					timeLabelNearButton.text = "" + hours + ":" + minutes + ":" + seconds;
				} else {
					timeLabel.text = "" + minutes + ":" + seconds;
					timeLabelNearButton.text = "" + minutes + ":" + seconds;
				}
			} else {
				if (hours <= 0 && minutes <= 0 && seconds <= 0) {
					timeLabel.text = "NOW!";
					timeLabelNearButton.text = "BONUS!";
				}
			}
		}
	}
}
