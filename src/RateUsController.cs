/*
 * Shows a rating prompt over a black overlay and pauses scaled time while it is open. Rate5 opens
 * the store page and closes at once. Rate14 shows thanks in the saved language, hides the other
 * lines and closes after one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RateUsController : MonoBehaviour {

    public GameObject rateGUI;
    public GameObject BlackScreen;
    public Text description;
    public Text description1;
    public Text description2;
    public Text descriptionRus;
    public Text description1Rus;

    public static RateUsController current;

    private void Awake()
    {
        current = this;
    }

    void Start () {
		
	}

    public void CloseRate() {
        BlackScreen.SetActive(false);
        rateGUI.SetActive(false);
        Time.timeScale = 1.0f;
    }

    public void OpenRate()
    {
        BlackScreen.SetActive(true);
        rateGUI.SetActive(true);
        Time.timeScale = 0.0f;
    }

    public void Rate5() {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");
        CloseRate();
    }

    public void Rate14()
    {
        if (PlayerPrefs.GetString("Language").Equals("RUS"))
        {
            descriptionRus.text = "Спасибо за отзыв!";
        }
        else
        {
            description.text = "Thanks for review!";
        }
        description1.enabled = false;
        description2.enabled = false;
        description1Rus.enabled = false;
        StartCoroutine(close());
    }

    IEnumerator close() {
        // Uses real time because the time scale is 0 while the prompt is open, so a scaled wait
        // would never finish.
        yield return new WaitForSecondsRealtime(1.0f);
        CloseRate();
    }
}
