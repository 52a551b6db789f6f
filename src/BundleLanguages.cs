/*
 * On start and on every re-enable, shows the Russian text of each pair when the Language
 * preference is RUS, and the other text otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BundleLanguages : MonoBehaviour {
    public Text[] texts;
	public Text[] textsRus;
	void Start () {
		// texts and textsRus are paired by index, so textsRus needs at least as many entries as
		// texts.
		for (int i = 0; i < texts.Length; i++)
		{
			if (PlayerPrefs.GetString("Language").Equals("RUS"))
			{
				textsRus[i].enabled = true;
				texts[i].enabled = false;
			}
			else
			{
				textsRus[i].enabled = false;
				texts[i].enabled = true;
			}
		}
	}

	void OnEnable()
	{
		for (int i = 0; i < texts.Length; i++)
		{
			if (PlayerPrefs.GetString("Language").Equals("RUS"))
			{
				textsRus[i].enabled = true;
				texts[i].enabled = false;
			}
			else
			{
				textsRus[i].enabled = false;
				texts[i].enabled = true;
			}
		}
	}
}
