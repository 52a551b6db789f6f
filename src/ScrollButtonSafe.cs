/*
 * Disables the button after one click and makes it interactable again each time the object is
 * enabled.
 */
using UnityEngine;
using UnityEngine.UI;
public class ScrollButtonSafe:MonoBehaviour{
	private Button button;
	void Awake(){
		button=GetComponent<Button>();
		button.interactable=true;
	}
	public void Click(){
		button.interactable=false;
	}
	void OnEnable(){
		button.interactable=true;
	}
}
