/*
 * A per-level singleton that counts collected spells and gold ingots for the level result. Start
 * sets allSpells to the number of Spell objects in the scene and counts chests 0 and 1 already
 * found for this level as ingots. AddSpell and AddGoldIngot add one per pickup.
 */
using UnityEngine;

public class LevelSuccessHandler : MonoBehaviour {
	public static LevelSuccessHandler current;
	[HideInInspector]
	public float allSpells,allIngots=2;
	float currentSpells, currentIngots;
	void Awake()
    {
		current = this;
	}
	void Start()
    {
		// Counted once in Start, so the total is the number of Spell objects present at that
		// moment.
		allSpells = FindObjectsOfType<Spell> ().Length;
		if (LevelDataManager.current.IsChestFound (LevelController.current.GetLevelNum (), 0)) {
			currentIngots++;
		}
		Debug.Log ("Scene  in lev succs: "+LevelController.current.GetLevelNum());
		if (LevelDataManager.current.IsChestFound (LevelController.current.GetLevelNum (), 1)) {
			currentIngots++;
		}
		Debug.Log ("Scene  in lev succs sec: "+LevelController.current.GetLevelNum());
	}
	public float GetCurrentIngots()
    {
		return currentIngots;
	}
	public float GetCurrentSpells()
	{
		return currentSpells;
	}
	public void AddGoldIngot()
    {
		currentIngots++;
	}
	public void AddSpell()
    {
		currentSpells++;
	}
}
