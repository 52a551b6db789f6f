/*
 * Drives the daily spell bonus on a bare menu. Menu wires the labels, four progress marks, the
 * claim button and the cross. Each test sets or reads the saved claim time, claims, and checks the
 * spells paid, the reminders scheduled and the lit marks. Marks packs the four marks into a string
 * of ones and zeros for short asserts.
 */
using System;
using System.Linq;
using Assets.SimpleAndroidNotifications;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DailyBonusTests : GameTest {
	DailyBonus bonus;

	void Menu() {
		bonus = Scenes.Add<DailyBonus>("DailyBonus");
		bonus.BlackScreen = Scenes.Obj("BlackScreen");
		bonus.thisGUI = Scenes.Obj("DailyBonusLabel");
		bonus.timeLabel = Scenes.Add<Text>("Time");
		bonus.timeLabelNearButton = Scenes.Add<Text>("TimeNearButton");
		bonus.done1 = Scenes.Obj("Done1");
		bonus.done2 = Scenes.Obj("Done2");
		bonus.done3 = Scenes.Obj("Done3");
		bonus.done4 = Scenes.Obj("Done4");
		bonus.claim = Scenes.Obj("Claim");
		bonus.cross = Scenes.Obj("Cross");
	}

	/// <summary>The saved claim time, the given hours ago, in the format the game writes.</summary>
	static void PlayDate(double hoursAgo) {
		// Convert.ToString writes the date in the current culture's format. A negative hoursAgo
		// puts the saved time in the future.
		PlayerPrefs.SetString("PlayDate", Convert.ToString(DateTime.Now.AddHours(-hoursAgo)));
	}

	string Marks() {
		return string.Concat(new[] { bonus.done1, bonus.done2, bonus.done3, bonus.done4 }.Select(d => d.activeSelf ? "1" : "0"));
	}

	[Fact]
	public void FirstClaimPaysOneSpellSetsAReminderAndStartsAnHourCountdown() {
		Load(Menu);
		// With no saved time, the bonus is offered at once.
		Assert.Equal("NOW!", bonus.timeLabel.text);
		Assert.Equal("BONUS!", bonus.timeLabelNearButton.text);
		bonus.OpenDailyBonus();
		Assert.True(bonus.claim.activeSelf);
		Assert.Equal("0000", Marks());

		bonus.ClaimReward();
		Assert.Equal(1, Preferences.GetSpells());
		var reminder = Assert.Single(NotificationManager.Scheduled);
		Assert.Equal(TimeSpan.FromHours(1), reminder.Delay);
		Assert.Equal("Take spells", reminder.Title);
		Assert.False(bonus.thisGUI.activeSelf);

		Engine.Run(1.1f);
		// After 1.1 s the countdown shows 59 minutes and some seconds of the hour.
		Assert.StartsWith("59:", bonus.timeLabel.text);
		bonus.OpenDailyBonus();
		Assert.False(bonus.claim.activeSelf);
		Assert.Equal("1000", Marks());
	}

	[Fact]
	public void StepsPayOneToFourSpellsThenWrapToOneEachWithANewRussianReminder() {
		PlayerPrefs.SetString("Language", "RUS");
		Load(Menu);
		var marks = new[] { "1000", "1100", "1110", "0000", "1000" };
		for (int step = 0; step < 5; step++) {
			int before = Preferences.GetSpells();
			bonus.ClaimReward();
			// step % 4 + 1 gives payments of 1, 2, 3 and 4, then 1 again. The marks go back to
			// 0000 after the fourth claim and start over.
			Assert.Equal(step % 4 + 1, Preferences.GetSpells() - before);
			bonus.OpenDailyBonus();
			Assert.Equal(marks[step], Marks());
		}
		Assert.Equal(5, NotificationManager.Scheduled.Count);
		// In this run every reminder has a two-hour delay, unlike the one hour after the very
		// first claim in the test above.
		Assert.All(NotificationManager.Scheduled, n => Assert.Equal(TimeSpan.FromHours(2), n.Delay));
		Assert.Equal("Получи элексиры", NotificationManager.Scheduled[0].Title);
	}

	[Fact]
	public void ClaimIsOfferedAnHourPastTheSavedTimeAlsoADayOrMoreLater() {
		// A saved time half an hour ahead leaves a countdown starting at 29 minutes.
		PlayDate(-0.5);
		Load(Menu);
		Assert.StartsWith("29:", bonus.timeLabel.text);
		// Each pass first resets the saved time ahead, which hides the claim, then sets it 24 or
		// 25 hours back, which must offer the claim again.
		foreach (double hours in new[] { 24.0, 25.0 }) {
			PlayDate(-0.5);
			bonus.OpenDailyBonus();
			Assert.False(bonus.claim.activeSelf);
			PlayDate(hours);
			bonus.OpenDailyBonus();
			Assert.True(bonus.claim.activeSelf);
		}
	}
}
