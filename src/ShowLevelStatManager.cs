/*
 * Holds the level picked on the level-select screen and shows its number and found chests.
 * PlayLevel loads that level by name only after SetLevelStats has run. Level buttons read
 * chosenLevel to highlight themselves.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ShowLevelStatManager : MonoBehaviour {
    public Text LevelNum;
	public Image firstChest;
	public Image secondChest;
    private string LevelName;
	public int chosenLevel;

    public static ShowLevelStatManager current;

	// Use this for initialization
	void Awake () {
        current = this;
	}


	public void SetLevelStats(int level, bool first, bool second, string levelname){
		chosenLevel = level;
        LevelNum.text = string.Empty + level;
		firstChest.enabled = first;
		secondChest.enabled = second;
		LevelName = levelname;
	}



	public void PlayLevel(){
        if(LevelName != null)
		    ButtonControle.current.LoadLevel (LevelName);
	}
}
