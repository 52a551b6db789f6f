/*
 * Seeds saved data when the game runs with no firstLaunch flag. Awake first picks a default
 * language. It then writes a fresh 30-level arena record, unlock and heart flags, starting spells
 * and gold, and a JSON list of three power-ups with their upgrade costs. Last it sets firstLaunch
 * to 1 so later launches skip all of it. ResetData wipes every PlayerPrefs key, so the next Awake
 * treats the game as new again.
 */
using UnityEngine;

public class FirstLaunchDataSupport : MonoBehaviour
{

    void Awake()
    {
        //0- player doesnt know about this game, 1 - ma................
        int firstLaunch = PlayerPrefs.GetInt("firstLaunch", 0);


        // Only a first launch with no saved Language gets a default: RUS when the system language
        // is Russian, Belarusian or Ukrainian, and EN for any other.
        if(firstLaunch == 0 && !PlayerPrefs.HasKey("Language"))
        {
            if(Application.systemLanguage== SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Belarusian || Application.systemLanguage == SystemLanguage.Ukrainian)
                PlayerPrefs.SetString("Language", "RUS");

            else
                PlayerPrefs.SetString("Language", "EN");

            PlayerPrefs.Save();
        }

        if (firstLaunch == 0)
        {

            //basic stats
            Arena arena;
            string arenaData = PlayerPrefs.GetString("DarkCastle", null);

            arena = JsonUtility.FromJson<Arena>(arenaData);

            // Each of the 30 levels gets its own LevelStats with a two-slot chest_id array, so
            // entries exist for every level index 0 to 29 and chest index 0 to 1.
            arena = new Arena();
            {
                arena.levels = new LevelStats[30];
                for (int i = 0; i < arena.levels.Length; i++)
                {
                    arena.levels[i] = new LevelStats();
                    arena.levels[i].chest_id = new bool[2];
                }
                arenaData = JsonUtility.ToJson(arena);
                PlayerPrefs.SetString("DarkCastle", arenaData);
                PlayerPrefs.Save();

            }

            SPlayerPrefs.SetInt("IsAdsRemoved", 1);
            SPlayerPrefs.Save();

            SPlayerPrefs.SetInt("IsAllPackBought", 1);
            SPlayerPrefs.Save();

            PlayerPrefs.SetInt("fourHeart", 1);
            PlayerPrefs.Save();

            Preferences.AddSpell(50);
            Preferences.AddGold(0);


            // The three power-ups share the same ingot costs (0, 30, 50, 80) and differ in their
            // priceToLevel ladders; for example, the first costs 35, 60, 120 and 250 to reach
            // levels 2 to 5. Each starts at level 1.
            PowerUp[] powerUps = new PowerUp[3];

            powerUps[0] = new PowerUp();
            powerUps[1] = new PowerUp();
            powerUps[2] = new PowerUp();

            powerUps[0].priceToLevel2 = 35;
            powerUps[0].priceToLevel3 = 60;
            powerUps[0].priceToLevel4 = 120;
            powerUps[0].priceToLevel5 = 250;

            
            powerUps[0].ingotToLevel2 = 0;
            powerUps[0].ingotToLevel3 = 30;
            powerUps[0].ingotToLevel4 = 50;
            powerUps[0].ingotToLevel5 = 80;


            powerUps[0].price = 0;
            powerUps[0].level = 1;
            powerUps[0].description = "GET A TEMPORARY SHIELD TO PROTECT YOU FROM THE ENEMY";
            powerUps[0].rusdescription = "ПОЛУЧИ ВРЕМЕННУЮ ЗАЩИТУ ОТ ВРАГОВ";


            powerUps[1].priceToLevel2 = 40;
            powerUps[1].priceToLevel3 = 70;
            powerUps[1].priceToLevel4 = 150;
            powerUps[1].priceToLevel5 = 250;

            
            powerUps[1].ingotToLevel2 = 0;
            powerUps[1].ingotToLevel3 = 30;
            powerUps[1].ingotToLevel4 = 50;
            powerUps[1].ingotToLevel5 = 80;

            powerUps[1].price = 1;
            powerUps[1].level = 1;
            powerUps[1].description = "PERMANENTLY DESTROY ONE ENEMY OR OBSTACLE";
            powerUps[1].rusdescription = "УНИЧТОЖЬ ВРАГА";


            powerUps[2].priceToLevel2 = 45;
            powerUps[2].priceToLevel3 = 80;
            powerUps[2].priceToLevel4 = 200;
            powerUps[2].priceToLevel5 = 250;

            
            powerUps[2].ingotToLevel2 = 0;
            powerUps[2].ingotToLevel3 = 30;
            powerUps[2].ingotToLevel4 = 50;
            powerUps[2].ingotToLevel5 = 80;

            powerUps[2].price = 2;
            powerUps[2].level = 1;
            powerUps[2].description = "RESTORE ALL YOUR HEALTH POINTS";
            powerUps[2].rusdescription = "ВОССТАНОВИ ВСЕ ЖИЗНИ";

            PowerUpCollection powerUpCollection = new PowerUpCollection();

            powerUpCollection.powerUps = powerUps;

            // The whole collection is stored as one JSON string under InfoPowerUp, so edits to
            // costs or descriptions here only reach saves created after the edit.
            string json = JsonUtility.ToJson(powerUpCollection);

            PlayerPrefs.SetString("InfoPowerUp", json);
            PlayerPrefs.Save();
            PlayerPrefs.SetInt("firstLaunch", 1);

            // When appversion is 3, the unlock flags are set again and 5 gold and 200 spells are
            // added on top of the 50 spells granted above.
            if (SPlayerPrefs.GetInt("appversion",0) == 3)
            {
                SPlayerPrefs.SetInt("IsAdsRemoved", 1);
                SPlayerPrefs.Save();

                SPlayerPrefs.SetInt("IsAllPackBought", 1);
                SPlayerPrefs.Save();

                Preferences.AddGold(5);
                Preferences.AddSpell(200);
                PlayerPrefs.SetInt("fourHeart", 1);
                PlayerPrefs.Save();
            }
            
        }
        
    }

    //method is for deleting all saves
    public void ResetData()
    {
        // Clearing every key returns firstLaunch to its default of 0, so the next Awake of this
        // component rebuilds all starting data.
        PlayerPrefs.DeleteAll();
    }
}
