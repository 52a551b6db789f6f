/*
 * Sets up one level button on the level-select screen from saved progress, then highlights it
 * while it is the chosen level. Start unlocks or locks the button, preselects the next level to
 * play through ShowLevelStatManager, and shows the stamp when both chests are found and the level
 * is finished. Each physics step, FixedUpdate compares ShowLevelStatManager's chosenLevel with
 * LevelNumm to pick the sprite and scale.
 */
using UnityEngine;
using UnityEngine.UI;




public class Level : MonoBehaviour {
    public static bool IsDebug = false;
    private bool first = false;
    private bool second = false;
    public int LevelNumm;
    public string levelName;
    public Sprite closedSprite;
    public GameObject Stamp;
	public Sprite goldSprite;

	private Sprite baseSprite;

	private Button myButton;
	private Image myImage;
    public Text myText;

    private Vector3 oldScale = new Vector3(1f, 1f, 1f);
    private Vector3 newScale = new Vector3(1.2f, 1.2f, 1f);
    private float speed = 4f;

    void Start(){
        baseSprite = GetComponent<Image>().sprite;
        myImage = GetComponent<Image>();
        myButton = gameObject.GetComponent<Button>();

        LevelStats levelStat = LevelDataManager.current.GetLevel(LevelNumm);
        // A null chest array is replaced by two false entries so the index checks below work. The
        // change stays on this fresh copy and is not saved.
        if (levelStat.chest_id == null)
        {
            levelStat.chest_id = new bool[2];
            levelStat.chest_id[0] = false;
            levelStat.chest_id[1] = false;
        }
        if (levelStat.chest_id[0])
        {
            first = true;
        }
        if (levelStat.chest_id[1])
        {
            second = true;
        }
        LevelStats previousLevelStat = null;
        // Level 1 has no predecessor, so it is always enabled. Any other level is enabled only
        // when the previous level is finished; otherwise it shows the closed sprite and hides its
        // number.
        if (LevelNumm > 1)
        {
            previousLevelStat = LevelDataManager.current.GetLevel(LevelNumm - 1);
        } else
        {
            myButton.enabled = true;
        }
        if (previousLevelStat != null)
        {
            if (previousLevelStat.IsLevelFinished)
            {
                myButton.enabled = true;
                myText.enabled = true;
            } else
            {
                myButton.enabled = false;
                myText.enabled = false;
                myImage.sprite = closedSprite;
            }
        }
        LevelStats nextLevelStat = null;
        // Preselects the frontier level. A middle level, for example 5 with 4 finished and 5 and 6
        // not, calls ClickOnLevel. The last level needs only its predecessor finished, and level 1
        // is chosen when neither it nor level 2 is finished.
        if (LevelNumm < LevelDataManager.current.GetNumOfLeveles() && LevelNumm > 1)
        {
            nextLevelStat = LevelDataManager.current.GetLevel(LevelNumm + 1);
            if (!nextLevelStat.IsLevelFinished && previousLevelStat.IsLevelFinished && !levelStat.IsLevelFinished)
            {
                ClickOnLevel();
            }
        } else if (LevelNumm == LevelDataManager.current.GetNumOfLeveles())
        {
            if (previousLevelStat.IsLevelFinished)
            {
                ClickOnLevel();
            }
        } else if (LevelNumm == 1)
        {
            nextLevelStat = LevelDataManager.current.GetLevel(LevelNumm + 1);
            if (!nextLevelStat.IsLevelFinished && !levelStat.IsLevelFinished)
            {
                ClickOnLevel();
            }
        }
        if (first && second && levelStat.IsLevelFinished)
        {
            Stamp.SetActive(true);
        }
        if (IsDebug)
        {
            myButton.enabled = true;
            myText.enabled = true;
            myImage.sprite = baseSprite;
        }
    }

    public void ClickOnLevel()
    {
		ShowLevelStatManager.current.SetLevelStats (LevelNumm, first, second, levelName);
    }

    public void SetOpenImage(){
    }

    /// <summary>
    /// Locked levels have their text hidden, so neither branch touches them and they keep the
    /// closed sprite. Each step closes 4 × deltaTime of the scale gap, about 8% at a 0.02 s step.
    /// </summary>
    private void FixedUpdate()
    {
        if(ShowLevelStatManager.current.chosenLevel == LevelNumm)
        {
            GetComponent<Image>().sprite = goldSprite;
            transform.localScale = Vector3.Lerp(transform.localScale, newScale, speed * Time.deltaTime);
        } else if (myText.enabled)
        {
            GetComponent<Image>().sprite = baseSprite;
            transform.localScale = Vector3.Lerp(transform.localScale, oldScale, speed * Time.deltaTime);
        }
    }
}
