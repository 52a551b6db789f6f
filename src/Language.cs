/*
 * Shows one of two inspector strings in a UI Text: RUS_text when the saved "Language" preference
 * equals "RUS", otherwise EN_text, including when the key is unset. Start caches the Text,
 * OnEnable reapplies only once that cache exists, and ChangeTextByLang refreshes the text on
 * demand.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Language : MonoBehaviour
{
	public string RUS_text;
	public string EN_text;
	Text fieldText;

	// Use this for initialization
	void Start ()
	{
		fieldText = GetComponent<Text> ();

		if (PlayerPrefs.GetString ("Language").Equals ("RUS"))
		{
			fieldText.text = RUS_text;
		} else
		{
			fieldText.text = EN_text;
		}
	}
	public void ChangeTextByLang() {
		if (PlayerPrefs.GetString ("Language").Equals ("RUS"))
		{
			fieldText.text = RUS_text;
		} else
		{
			fieldText.text = EN_text;
		}
	}
	void OnEnable() {
		if (fieldText) {
			if (PlayerPrefs.GetString ("Language").Equals ("RUS")) {
				fieldText.text = RUS_text;
			} else {
				fieldText.text = EN_text;
			}
		}
	}
}
