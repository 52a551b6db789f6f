/*
 * Stores progress for 30 levels as one JSON string in PlayerPrefs under a fixed key, and exposes
 * per-level reads and writes. Awake sets the static current instance and writes fresh records on
 * first launch, so it must run before any caller reads. Every method re-reads and parses the whole
 * string; writers change one field and save the whole arena back. Level numbers are 1-based and
 * map to array index LevelNum - 1, so 0 or anything above 30 throws.
 */
using UnityEngine;


public class LevelDataManager : MonoBehaviour {

    public static LevelDataManager current;
    private const string arenaName = "DarkCastle";
    [HideInInspector]
    public string nameOfArenaForDataStore = arenaName;

    
    void Awake(){
        current = this;
        // A missing key (null, or empty as Unity's native call returns it) triggers first-time
        // creation of 30 empty level records.
        string jsonString = PlayerPrefs.GetString(arenaName, null);
        
		if (string.IsNullOrEmpty(jsonString)) {
		
			CreateAndInitAllData ();
		
		}
    }
    /// <summary>
    /// Must match the 30 records that FirstLaunchDataSupport creates.
    /// </summary>
    public int GetNumOfLeveles() {
        return 30;
    }
    void Start () {
    }

    public bool IsChestBought(int LevelNum){
        Arena arena;
        string json = PlayerPrefs.GetString(arenaName, null);
        arena = JsonUtility.FromJson<Arena>(json);
        if (arena.levels[LevelNum - 1].IsChestBought)
        {
            return true;
        }
        return false;
    }

    public void BuyChest(int LevelNum) {
        Arena arena;
        string json = PlayerPrefs.GetString(arenaName, null);
        arena = JsonUtility.FromJson<Arena>(json);
        arena.levels[LevelNum - 1].IsChestBought = true;
        json = JsonUtility.ToJson(arena);
        PlayerPrefs.SetString(arenaName, json);
        PlayerPrefs.Save();
    }
    public void ChestFound(int LevelNum, int ChestID)
    {
        Arena arena;
        arena = GetArena(LevelNum);
        // ChestID indexes the two-entry chest array, so only 0 and 1 are valid.
        arena.levels[LevelNum - 1].chest_id[ChestID] = true;
        string json = JsonUtility.ToJson(arena);
        PlayerPrefs.SetString(arenaName, json);
        PlayerPrefs.Save();
    }

    public bool IsChestFound(int LevelNum, int ChestID)
    {
        if (GetLevel(LevelNum).chest_id[ChestID])
        {
            return true;
        }
        return false;
    }


    private Arena GetArena(int numOfLevel){
        
        Arena arena;
        string json = PlayerPrefs.GetString(arenaName, null);
        arena = JsonUtility.FromJson<Arena>(json);
        return arena;
    }

    /// <summary>
    /// Each call parses a new object, so changing the returned record does not change saved data.
    /// Persist changes through MarkLevelAsFinished, BuyChest or ChestFound.
    /// </summary>
    public LevelStats GetLevel(int numOfLevel){
        Arena arena;
        
        string json = PlayerPrefs.GetString(arenaName, null);
        arena = JsonUtility.FromJson<Arena>(json);
        return arena.levels[numOfLevel - 1];
    }

    public void MarkLevelAsFinished(int LevelNum){
        Arena arena;
        string json = PlayerPrefs.GetString(arenaName, null);
        arena = JsonUtility.FromJson<Arena>(json);
        arena.levels[LevelNum - 1].IsLevelFinished = true;
        json = JsonUtility.ToJson(arena);
        PlayerPrefs.SetString(arenaName, json);
        PlayerPrefs.Save();
    }
    public bool IsLevelFinishedBefore(int LevelNum){
        Arena arena;
        string json = PlayerPrefs.GetString(arenaName, null);
        arena = JsonUtility.FromJson<Arena>(json);
        return arena.levels[LevelNum - 1].IsLevelFinished;
    }

    /// <summary>
    /// Builds 30 records with every flag false, including both chest entries, then saves them. This
    /// overwrites whatever is stored under the key.
    /// </summary>
    private void CreateAndInitAllData(){
        Arena arena;
        string json = PlayerPrefs.GetString(arenaName, null);
        arena = JsonUtility.FromJson<Arena>(json);
        arena = new Arena();
        arena.levels = new LevelStats[GetNumOfLeveles()];
        for (int i = 0; i < arena.levels.Length; i++)
        {
            arena.levels[i] = new LevelStats();
            arena.levels[i].chest_id = new bool[2];
            
        }
        json = JsonUtility.ToJson(arena);
        PlayerPrefs.SetString(arenaName, json);
        PlayerPrefs.Save();
    }
}

/// <summary>
/// Per-level record. chest_id holds one found flag for each of the level's two chests.
/// </summary>
[System.Serializable]
public class LevelStats
{
    public bool IsLevelFinished;
    public bool IsChestBought;
    public bool[] chest_id;
    
}

/// <summary>
/// Root object serialized to JSON. levels is indexed by level number minus one.
/// </summary>
[System.Serializable]
public class Arena
{
    public LevelStats[] levels;
}
