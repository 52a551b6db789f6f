/*
 * Shows or hides the error popup together with its dark backdrop.
 */
using UnityEngine;

public class ErrorPopup : MonoBehaviour {
	public GameObject BlackScreen;
	public void OpenPopup()
	{
		BlackScreen.SetActive (true);
		gameObject.SetActive (true);
	}
	public void ClosePopup()
	{
		BlackScreen.SetActive (false);
		gameObject.SetActive (false);
	}
}
