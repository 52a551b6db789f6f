/*
 * Start runs two coroutines side by side: one hides the black screen, with a callback that does
 * nothing, and the other waits three seconds. The camera's MoverCharacter then moves, and when the
 * move ends the smoke starts. Three seconds later the ghost appears and the smoke stops. One
 * second after that the black screen is shown and scene "22" loads. No flag is saved here and
 * there is no Skip.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CutSceneManagerThird2 : MonoBehaviour
{
  public GameObject BlackScreen;
  public ParticleSystem StartSmoke;
  public GameObject Cam;
  public GameObject Ghost;
  // Start is called before the first frame update
  void Start() {
    // This wait is not tied to the hide finishing, so the camera move can begin while the screen
    // is still being hidden.
    StartCoroutine(pause());
    StartCoroutine(BlackScreen.GetComponent<UIVisibilityController>().MakeInvisible( (i) => temp(i) ));
  }

  private void temp(bool i) {

  }

  IEnumerator pause() {
    yield return new WaitForSeconds(3);
    StartCoroutine(Cam.GetComponent<MoverCharacter>().Move( (i) => waitmovecam(i) ));
  }

  private void waitmovecam(bool i) {
    StartSmoke.Play();
    StartCoroutine(openGhost());
  }

  IEnumerator openGhost() {
    yield return new WaitForSeconds(3);
    Ghost.SetActive(true);
    StartSmoke.Stop();
    StartCoroutine(waitsec());
  }

  IEnumerator waitsec() {
    yield return new WaitForSeconds(1);
    StartCoroutine(BlackScreen.GetComponent<UIVisibilityController>().MakeVisible( (i) => end(i) ));

  }
  private void end(bool i) {
    SceneManager.LoadScene("22");
  }
}
