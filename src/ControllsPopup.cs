/*
 * Lets the player pick one of three control schemes and stores the choice as ControllsType in
 * PlayerPrefs. Start takes the reverse button's normal and disabled colours as the two looks, then
 * reapplies the saved choice, which defaults to 1. OpenSettings pauses the game through
 * Time.timeScale while the popup is up. If the player chose not to see it again, it closes at
 * once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ControllsPopup : MonoBehaviour {
	
	[SerializeField] private GameObject BlackScreen;
	[SerializeField] private GameObject GUI;
	[SerializeField] private Image Approve;
	[SerializeField] private Button reverse;
	[SerializeField] private Button twoarrows;
	[SerializeField] private Button joystick;
	private Color defaultColor;
	private Color disabledColor;

	void Start () {		
		// Taken before ChangeControlls edits any normalColor, so defaultColor is the button's
		// unmodified look.
		defaultColor = reverse.colors.normalColor;
		disabledColor = reverse.colors.disabledColor;
		ChangeControlls (PlayerPrefs.GetInt ("ControllsType", 1));
	}

	public void OpenSettings() {
		if (PlayerPrefs.GetInt ("ChooseControllsShown", 0) == 1) {
			CloseSettings ();
		} else {
			// A timeScale of 0 freezes time-based updates until CloseSettings sets it back to 1.
			Time.timeScale = 0;
			if (BlackScreen != null)
				BlackScreen.SetActive (true);
			GUI.SetActive (true);
		}
	}

	public void CloseSettings() {
		Time.timeScale = 1;
		if (BlackScreen != null)
			BlackScreen.SetActive (false);
		GUI.SetActive (false);
	}

	/// <summary>
	/// Each call flips the flag between 0 and 1 and shows the check image only when the flag
	/// becomes 1.
	/// </summary>
	public void DontShowAgain() {
		int shown = PlayerPrefs.GetInt ("ChooseControllsShown", 0);
		if (shown == 0) {
			Approve.enabled = true;
			PlayerPrefs.SetInt ("ChooseControllsShown", 1);
			PlayerPrefs.Save ();
		} else {
			Approve.enabled = false;
			PlayerPrefs.SetInt ("ChooseControllsShown", 0);
			PlayerPrefs.Save ();
		}
	}

	/// <summary>
	/// ColorBlock is a struct, so each copy is edited and then assigned back. The chosen button
	/// gets defaultColor and the other two get disabledColor; for example, type 2 highlights
	/// joystick. A type outside 0 to 2 changes nothing and is not saved.
	/// </summary>
	public void ChangeControlls(int type) {
		ColorBlock buttonColor1 = reverse.colors;
		ColorBlock buttonColor2 = reverse.colors;
		ColorBlock buttonColor3 = reverse.colors;
		switch (type) {
		case 0:
			buttonColor1 = reverse.colors;
			buttonColor1.normalColor = defaultColor;
			reverse.colors = buttonColor1;
			buttonColor2 = twoarrows.colors;
			buttonColor2.normalColor = disabledColor;
			twoarrows.colors = buttonColor2;
			buttonColor3 = joystick.colors;
			buttonColor3.normalColor = disabledColor;
			joystick.colors = buttonColor3;
			PlayerPrefs.SetInt ("ControllsType", 0);
			PlayerPrefs.Save ();
			break;
		case 1:
			buttonColor1 = reverse.colors;
			buttonColor1.normalColor = disabledColor;
			reverse.colors = buttonColor1;
			buttonColor2 = twoarrows.colors;
			buttonColor2.normalColor = defaultColor;
			twoarrows.colors = buttonColor2;
			buttonColor3 = joystick.colors;
			buttonColor3.normalColor = disabledColor;
			joystick.colors = buttonColor3;
			PlayerPrefs.SetInt ("ControllsType", 1);
			PlayerPrefs.Save ();
			break;
		case 2:
			buttonColor1 = reverse.colors;
			buttonColor1.normalColor = disabledColor;
			reverse.colors = buttonColor1;
			buttonColor2 = twoarrows.colors;
			buttonColor2.normalColor = disabledColor;
			twoarrows.colors = buttonColor2;
			buttonColor3 = joystick.colors;
			buttonColor3.normalColor = defaultColor;
			joystick.colors = buttonColor3;
			PlayerPrefs.SetInt ("ControllsType", 2);
			PlayerPrefs.Save ();
			break;
		}
	}
}
