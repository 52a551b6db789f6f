/*
 * Shows the shop tutorial canvas until it has been closed once, and only while level 1's stats are
 * missing or that level is finished.
 */
using UnityEngine;
public class ShopTutorial:MonoBehaviour{
	public GameObject CanvasThis;
	void Start(){
		if(PlayerPrefs.GetInt("shoptut",0)==1){
			CanvasThis.SetActive(false);
		}
		LevelStats stat=null;
		if(LevelDataManager.current!=null){
			stat=LevelDataManager.current.GetLevel(1);
		}
		if(stat!=null && !stat.IsLevelFinished){
			CanvasThis.SetActive(false);
		}
	}
	public void CloseTutorial(){
		// The saved flag keeps the tutorial hidden on later Start calls.
		PlayerPrefs.SetInt("shoptut",1);
		PlayerPrefs.Save();
		CanvasThis.SetActive(false);
	}
}
