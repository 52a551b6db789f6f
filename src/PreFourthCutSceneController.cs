/*
 * Hides the black screen, and two seconds later swaps the hero and the bow for the running
 * HeroWBow. After another 0.3 seconds that object's Rigidbody2D turns dynamic, its Fall trigger
 * fires and the black screen starts showing. When it is shown, the cutscene4 flag is saved and
 * CutSceneFourth1 loads. Skip shows the black screen at once and ends the same way.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PreFourthCutSceneController : MonoBehaviour {
  public GameObject blackScreen;
  public GameObject Hero;
  public GameObject Bow;
  public GameObject HeroWBow;

  // Start is called before the first frame update
  void Start() {
    StartCoroutine(blackScreen.GetComponent<UIVisibilityController>().MakeInvisible( (u) => firstInvisibility(u) ));
  }
  private void firstInvisibility(bool u) {
    StartCoroutine(waitForGoToBow());
  }
  IEnumerator waitForGoToBow() {
    yield return new WaitForSeconds(2f);
    Bow.SetActive(false);
    HeroWBow.SetActive(true);
    HeroWBow.GetComponent<Animator>().SetTrigger("Run");
    Hero.SetActive(false);
    StartCoroutine(waitForFall());
  }
  IEnumerator waitForFall() {
    yield return new WaitForSeconds(.3f);
    // Setting isKinematic to false lets physics move the body; the black screen starts showing at
    // the same moment, so the fall plays while it returns.
    HeroWBow.GetComponent<Rigidbody2D>().isKinematic = false;
    HeroWBow.GetComponent<Rigidbody2D>().mass = 100;
    HeroWBow.GetComponent<Animator>().SetTrigger("Fall");
    StartCoroutine(blackScreen.GetComponent<UIVisibilityController>().MakeVisible( (i) => firstVisibility(i) ));
  }

  public void Skip() {
    StartCoroutine(blackScreen.GetComponent<UIVisibilityController>().MakeVisible( (i) => firstVisibility(i) ));
  }
  private void firstVisibility(bool i) {
    PlayerPrefs.SetInt("cutscene4", 1);
    PlayerPrefs.Save();
    SceneManager.LoadScene("CutSceneFourth1");
  }
}
