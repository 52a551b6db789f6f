// The start: does the host's part of Unity for a short run of the game. It loads the launch scene,
// prints the menu scene that the screen ratio picks and the save that the first launch wrote, then
// loads level "1", presses the mouse to start the run and prints the spells before and after the
// player runs into a spell. The save is kept (see README), so a second run finds the first one's.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program {
	public static void Main() {
		Console.WriteLine("Save found from an earlier run: " + (PlayerPrefs.GetInt("firstLaunch", 0) == 1));
		Engine.Build(Scenes.Launch);
		Engine.Frame();
		Console.WriteLine("Scene loaded: " + SceneManager.GetActiveScene().name);
		Console.WriteLine("Spells: " + Preferences.GetSpells() + ", gold: " + Preferences.GetGold());
		var arena = JsonUtility.FromJson<Arena>(PlayerPrefs.GetString("DarkCastle"));
		Console.WriteLine("Level records: " + arena.levels.Length);
		var powers = JsonUtility.FromJson<PowerUpCollection>(PlayerPrefs.GetString("InfoPowerUp"));
		Console.WriteLine("Power-ups: " + string.Join(", ", powers.powerUps.Select(p => p.description + " (level " + p.level + ")")));
		Console.WriteLine("Language: " + PlayerPrefs.GetString("Language"));

		LevelScene level = null;
		SceneManager.sceneLoaded += (scene, mode) => {
			if (scene.name == "1") {
				level = Scenes.Level();
				Scenes.Spell(level, 4, 0.5f);
			}
		};
		SceneManager.LoadScene("1");
		Engine.Run(0.5f);
		Console.WriteLine("Level " + SceneManager.GetActiveScene().name + ", spells before the run: " + Preferences.GetSpells());
		Input.SetMouseButton(0, true);
		Engine.Frame();
		Input.SetMouseButton(0, false);
		Engine.Run(3);
		Console.WriteLine("Player at x = " + level.player.transform.position.x.ToString("0.0") + ", spells after the run: " + Preferences.GetSpells());
	}
}
