/*
 * A first launch with a Ukrainian system language must seed 50 spells, 30 levels and 3 power-ups,
 * save RUS and open the menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LaunchTests : GameTest {
	[Fact]
	public void FirstLaunchSeedsSaveAndTallScreenLoadsMenu() {
		Application.systemLanguage = SystemLanguage.Ukrainian;
		Load(Scenes.Launch);
		Assert.Equal("Menu", SceneManager.GetActiveScene().name);
		Assert.Equal(50, Preferences.GetSpells());
		Assert.Equal(30, JsonUtility.FromJson<Arena>(PlayerPrefs.GetString("DarkCastle")).levels.Length);
		Assert.Equal(3, JsonUtility.FromJson<PowerUpCollection>(PlayerPrefs.GetString("InfoPowerUp")).powerUps.Length);
		Assert.Equal("RUS", PlayerPrefs.GetString("Language"));
	}
}
