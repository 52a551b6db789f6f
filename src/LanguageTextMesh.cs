/*
 * Shows one of two inspector strings in a TextMesh: RUS_text when the saved "Language" preference
 * equals "RUS", otherwise EN_text, including when the key is unset. Start caches the TextMesh,
 * OnEnable reapplies only once it exists, and ChangeTextByLang refreshes on demand.
 */
using System;
using UnityEngine;

public class LanguageTextMesh : MonoBehaviour {

	public string RUS_text;
	public string EN_text;
	TextMesh fieldText;

	// Use this for initialization
	void Start () {
		fieldText = GetComponent<TextMesh> ();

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
