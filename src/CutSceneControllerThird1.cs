/*
 * Plays this cutscene as a chain of callbacks. The black screen is hidden, and two seconds later a
 * DialogueSys dialogue starts. When the dialogue ends, the door's "open" trigger fires and the
 * black screen is shown again. That last step records the cutscene3 flag and loads LoadingScreen.
 * Skip goes straight to showing the black screen and ends the same way.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;

public class CutSceneControllerThird1 : MonoBehaviour
{
  public GameObject blackScreen;
  public GameObject firstDialog;
  public GameObject Hero;
  public GameObject Defender;
  public GameObject Door;
  private PlayerAICutScene play;

  private bool isRun;
  // Start is called before the first frame update
  void Start() {
    StartCoroutine(blackScreen.GetComponent<UIVisibilityController>().MakeInvisible( (y) => firstInvisibility(y) ));
    play = Hero.GetComponent<PlayerAICutScene>();
  }

  private void firstInvisibility(bool y) {
    StartCoroutine(pause());
  }

  IEnumerator pause() {
    // The two seconds are counted from the hide callback, not from Start.
    yield return new WaitForSeconds(2);
    StartCoroutine(firstDialog.GetComponent<DialogueSys>().StartDialogue((t) => firstDialogue(t)));
  }

  private void firstDialogue(bool t) {
    Door.GetComponent<Animator>().SetTrigger("open");

    StartCoroutine(blackScreen.GetComponent<UIVisibilityController>().MakeVisible((u) => firstVisibility(u)));
  }
  public void Skip() {
    StartCoroutine(blackScreen.GetComponent<UIVisibilityController>().MakeVisible((u) => firstVisibility(u)));
  }

  private void firstVisibility(bool e) {
    // Save writes the flag to storage before the scene is replaced.
    PlayerPrefs.SetInt("cutscene3", 1);
    PlayerPrefs.Save();
    SceneManager.LoadScene("LoadingScreen");
  }
}
