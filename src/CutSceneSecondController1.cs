/*
 * Hides the black screen, saves an item flag and runs the dialogue. The dialogue's callback opens
 * the LevelItemFind menu for index 3, and the chain stops there. Either Close or Skip then shows
 * the black screen, saves cutscene2.1 and loads LoadingScreen.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class CutSceneSecondController1 : MonoBehaviour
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
    // "item" + 3 builds the key item3; it is saved as soon as the screen hides, before the
    // dialogue starts.
    PlayerPrefs.SetInt("item" + 3, 1);
    PlayerPrefs.Save();

    StartCoroutine(dialog.GetComponent<DialogueSys>().StartDialogue((i) => afterMove(i)));
  }

  private void afterMove(bool i) {
    LevelItemFind.current.OpenMenu(3);
  }

  public void Close() {
    StartCoroutine(blackScreen.GetComponent<UIVisibilityController>().MakeVisible( (i) => firstVisibility(i) ));
  }

  public void Skip() {
    StartCoroutine(blackScreen.GetComponent<UIVisibilityController>().MakeVisible( (i) => firstVisibility(i) ));
  }

  private void firstVisibility(bool i) {
    PlayerPrefs.SetInt("cutscene2.1", 1);
    PlayerPrefs.Save();
    SceneManager.LoadScene("LoadingScreen");
  }
}
