/*
 * Runs the revive screen opened by the OnRevive event, with a static current instance. The player
 * can pay spells to count the level as finished and move on, or revive at the last checkpoint.
 * Opening freezes time and shows the overlay; closing restores both.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class ReviveContoller : MonoBehaviour {

    public GameObject GUI;

    public static ReviveContoller current;

    public int price = 20;

    private void Awake()
    {
        current = this;
    }

    private void OnEnable()
    {
        EventManager.AddListener("OnRevive", new EventHandler(OpenRevive));
    }

    private void OnDisable()
    {
        EventManager.RemoveListener("OnRevive", new EventHandler(OpenRevive));
    }

    public void OpenRevive() {
		ButtonControle.current.FadingWithoutChangeScene();
        ButtonControle.current.blackScreen.SetActive(true);
        GUI.SetActive(true);
        Time.timeScale = 0.0f;
        
    }
    public void CloseRevive() {
        GUI.SetActive(false);
        Time.timeScale = 1.0f;
        ButtonControle.current.NotFadingWithoutChangeScene();
        ButtonControle.current.blackScreen.SetActive(false);
    }

    /// <summary>
    /// Nothing happens when spells are below price, which is 20 unless the scene sets another
    /// value.
    /// </summary>
    public void Pay(){
		if(Preferences.GetSpells() >= price){
            Preferences.AddSpell(- price);
            Next();
		}
    }

    private void Next(){
        LevelDataManager.current.MarkLevelAsFinished(LevelController.current.GetLevelNum());
        // Loads the next level's scene by its number as text, for example level 7 loads scene 8.
        // After level 30 the fourth cutscene loads instead. Time scale is reset first because the
        // revive screen froze it.
        if (LevelController.current.GetLevelNum() < LevelDataManager.current.GetNumOfLeveles())
        {
            Time.timeScale = 1f;
            ButtonControle.current.Loadscene((LevelController.current.GetLevelNum() + 1) + "");
        }
        else
        {
            Time.timeScale = 1f;
            ButtonControle.current.Loadscene("CutSceneFourth");
        }
    }

    public void Revive() {
        // Without a checkpoint, the current scene reloads. Otherwise lives reset to 4 and the
        // player is placed at the checkpoint. Its y is the checkpoint collider's bottom plus half
        // the player's collider height, so the two bottoms line up.
        if (LevelController.current.lastCheckpoint == null)
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
        else
        {
            LevelController.current.lifes = new SecureInt(4);
            LevelController.current.restoreLifes();
            LevelController.current.Player.SetActive(true);
            LevelController.current.Player.GetComponent<Player>().isStarted = false;
            LevelController.current.Player.GetComponent<Player>().clicked = false;
            LevelController.current.Player.transform.position = new Vector3(LevelController.current.lastCheckpoint.transform.position.x,
                LevelController.current.lastCheckpoint.GetComponent<BoxCollider2D>().bounds.center.y - LevelController.current.lastCheckpoint.GetComponent<BoxCollider2D>().bounds.size.y / 2 + LevelController.current.Player.GetComponent<BoxCollider2D>().bounds.size.y / 2,
                LevelController.current.Player.transform.position.z);
        }
        CloseRevive();
    }
}
