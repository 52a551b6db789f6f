/*
 * Shows two paused tutorial overlays and clears them. EnableReverse and EnableClick each set
 * timeScale to 0, which freezes scaled-time movement, and show their own black screen, button and
 * text; EnableReverse also shows the hand. Continue sets timeScale back to 1 and hides every
 * object from both overlays, whichever one was shown.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ReverseTutorialScript : MonoBehaviour
{
    public GameObject Hand;
    public GameObject ReverseButton;
    public GameObject GlobalButton;
    public GameObject ClickText;
    public GameObject ReverseText;
    public GameObject BlackScreen;
    public GameObject BlackScreen2;

    public void EnableReverse()
    {
        Time.timeScale = 0;
        BlackScreen.SetActive(true);
        ReverseButton.SetActive(true);
        ReverseText.SetActive(true);
        Hand.SetActive(true);
    }

    public void EnableClick()
    {
        Time.timeScale = 0;
        BlackScreen2.SetActive(true);
        GlobalButton.SetActive(true);
        ClickText.SetActive(true);
    }

    public void Continue()
    {
        Time.timeScale = 1;
        BlackScreen2.SetActive(false);
        GlobalButton.SetActive(false);
        ClickText.SetActive(false);
        Hand.SetActive(false);
        BlackScreen.SetActive(false);
        ReverseButton.SetActive(false);
        ReverseText.SetActive(false);
    }
}
