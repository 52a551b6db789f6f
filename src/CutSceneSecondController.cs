/*
 * Hides the black screen and then runs the dialogue. When the dialogue ends, the witch is turned
 * and moved by her MoverCharacter, and the black screen is shown again. The cutscene2 flag is then
 * saved and LoadingScreen loads. Skip jumps to showing the black screen.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class CutSceneSecondController : MonoBehaviour
{
  public GameObject blackScreen;
  public GameObject Hero;
  public GameObject Witch;
  public GameObject dialog;

  // Start is called before the first frame update
  void Start() {
    StartCoroutine(blackScreen.GetComponent<UIVisibilityController>().MakeInvisible( (u) => firstInvisibility(u) ));
  }

  private void firstInvisibility(bool u) {
    StartCoroutine(dialog.GetComponent<DialogueSys>().StartDialogue((o)=>endDialog(o)));
  }

  public void endDialog(bool o) {
      // TurnCharacter is called before the Move coroutine begins.
      Witch.GetComponent<MoverCharacter>().TurnCharacter();
      StartCoroutine(Witch.GetComponent<MoverCharacter>().Move((i) => afterMove(i)));
  }

  private void afterMove(bool i) {
    StartCoroutine(blackScreen.GetComponent<UIVisibilityController>().MakeVisible( (v) => firstVisibility(v) ));
  }

  public void Skip() {
    StartCoroutine(blackScreen.GetComponent<UIVisibilityController>().MakeVisible( (i) => firstVisibility(i) ));
  }

  private void firstVisibility(bool i) {
    PlayerPrefs.SetInt("cutscene2", 1);
    PlayerPrefs.Save();
    SceneManager.LoadScene("LoadingScreen");
  }
}
