/*
 * Shows one multi-level achievement as a progress row and lets the player claim its rewards.
 * Progress is a JSON LevelOfAchievement record stored in SPlayerPrefs under NameOfAchievement.
 * RenewLabel reads that record and redraws the text, bar, stars and buttons. GetReward and
 * SetNewCurrentAmount write the record back and then make every AchievementItem in the scene
 * redraw. The parallel arrays are all indexed by the current level, so each one needs at least
 * maxNums.Length entries.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class LevelOfAchievement {
    public int level;
    public bool isCopmlete;
    public int currentAmount;
}

public class AchievementItem : MonoBehaviour {

    private int level = 0;
    private bool IsComplete;

    [HideInInspector]
    public bool IsReadyToGet;

    private int maxNum;
    [HideInInspector]
    public int currentNum;

    public Text headerOfAchiv;
    public Text descriptionOfAchiv;
    public GameObject ClaimButton;
    public GameObject AllCompleteLabel;
    public string NameOfAchievement;
    public string[] headers;
    public string[] russianHeaders;
    public string[] descriptions;
    public string[] russianDescriptions;
    /// <summary>
    /// Target count for each level; its length is the number of levels.
    /// </summary>
    public int[] maxNums;
    public int[] rewardNums;
    public int[] rewardSpellNums;
    public GameObject[] blackStars;
    public GameObject[] stars;
    public GameObject goldBar;
    public Text goldCount;
    public GameObject rewardNum;
    public GameObject goldIcon;
    public GameObject rewardNumSpell;
    public GameObject spellIcon;

    // Use this for initialization
    void Start () {
        RenewLabel();
    }

    public void RenewLabel() {

        // Every widget is first reset to the in-progress look, and IfRewardReady and IsAllComplete
        // then switch on the claim or finished state.
        AllCompleteLabel.SetActive(false);
        ClaimButton.SetActive(false);
        rewardNum.SetActive(true);
        goldIcon.SetActive(true);
        rewardNumSpell.SetActive(true);
        spellIcon.SetActive(true);
        IsReadyToGet = false;

        LevelOfAchievement newData = new LevelOfAchievement();
        string json = SPlayerPrefs.GetString(NameOfAchievement, null);
        // A null result means there is no record yet, so a zero record is written under the same
        // key.
        if (json != null)
        {
            newData = JsonUtility.FromJson<LevelOfAchievement>(json);
        }
        else
        {
            newData.level = 0;
            newData.currentAmount = 0;
            string savingData = JsonUtility.ToJson(newData);
            SPlayerPrefs.SetString(NameOfAchievement, savingData);
            SPlayerPrefs.Save();
        }

        level = newData.level;
        currentNum = newData.currentAmount;
        IsComplete = newData.isCopmlete;

        // Any language value other than "RUS" uses the default header and description arrays.
        if (PlayerPrefs.GetString("Language").Equals("RUS"))
        {
            headerOfAchiv.text = russianHeaders[level];
        }
        else {
            headerOfAchiv.text = headers[level];
        }

        if (PlayerPrefs.GetString("Language").Equals("RUS"))
        {
            descriptionOfAchiv.text = russianDescriptions[level];
        }
        else {
            descriptionOfAchiv.text = descriptions[level];
        }


        // The bar width is the fraction of the target reached, capped at full. With maxNums[level]
        // 50 and currentNum 25 the x scale is 0.5 and the label reads "25/50". With 70 the bar is
        // full and the label reads "70/50".
        if (currentNum <= maxNums[level])
        {
            goldBar.transform.localScale = new Vector3((float)currentNum/maxNums[level], 1, 1);
        }
        else {        
            goldBar.transform.localScale=new Vector3(1,1,1);
        }
        goldCount.text = currentNum + "/" + maxNums[level];

        rewardNum.GetComponent<Text>().text = string.Empty + rewardNums[level];
        rewardNumSpell.GetComponent<Text>().text = string.Empty + rewardSpellNums[level];

        // One empty star is shown per level. Stars below the current level are lit, and the last
        // star is lit only after the final claim.
        for (int i = 0; i < maxNums.Length; ++i) {
            blackStars[i].SetActive(true);
        }

        for (int i = 0; i < level; ++i) {
            stars[i].SetActive(true);
        }
        if (IsComplete) {
            stars[stars.Length-1].SetActive(true);
        }


        IfRewardReady();
        IsAllComplete();

    }

    /// <summary>
    /// Rereads the record and updates only the header and description, leaving the bar, stars and
    /// buttons as they are.
    /// </summary>
    public void RenewLangs() {
        LevelOfAchievement newData = new LevelOfAchievement();
        string json = SPlayerPrefs.GetString(NameOfAchievement, null);
        if (json != null)
        {
            newData = JsonUtility.FromJson<LevelOfAchievement>(json);
        }
        else
        {
            newData.level = 0;
            newData.currentAmount = 0;
            string savingData = JsonUtility.ToJson(newData);
            SPlayerPrefs.SetString(NameOfAchievement, savingData);
            SPlayerPrefs.Save();
        }

        level = newData.level;
        currentNum = newData.currentAmount;
        IsComplete = newData.isCopmlete;

        if (PlayerPrefs.GetString("Language").Equals("RUS"))
        {
            headerOfAchiv.text = russianHeaders[level];
        }
        else {
            headerOfAchiv.text = headers[level];
        }

        if (PlayerPrefs.GetString("Language").Equals("RUS"))
        {
            descriptionOfAchiv.text = russianDescriptions[level];
        }
        else {
            descriptionOfAchiv.text = descriptions[level];
        }

    }

    /// <summary>
    /// Uses the level field loaded by RenewLabel rather than the record just read, so RenewLabel
    /// must have run first.
    /// </summary>
    public void GetReward() {
        LevelOfAchievement newData = new LevelOfAchievement();
        string json = SPlayerPrefs.GetString(NameOfAchievement, null);
        if (json != null)
        {
            newData = JsonUtility.FromJson<LevelOfAchievement>(json);
        }
        else
        {
            newData.level = 0;
            newData.currentAmount = 0;
            newData.isCopmlete = false;
            string savingData = JsonUtility.ToJson(newData);
            SPlayerPrefs.SetString(NameOfAchievement, savingData);
            SPlayerPrefs.Save();
        }

        if (level < maxNums.Length)
        {
            Preferences.AddGold(rewardNums[level]);
            Preferences.AddSpell(rewardSpellNums[level]);

            // With three levels, a claim at level 0 or 1 advances the level. At level 2 the level
            // stays and the achievement is marked complete. currentAmount is not reset, so the
            // next level's bar starts from the stored count.
            if (((maxNums.Length - level) > 1))
            {
                level += 1;
            }
            else {
                IsComplete = true;
                newData.isCopmlete = true;
            }
            newData.level = level;
            string savingData = JsonUtility.ToJson(newData);
            SPlayerPrefs.SetString(NameOfAchievement, savingData);
            SPlayerPrefs.Save();

            // Each item rereads storage and redraws, and then the manager recounts its
            // notification and data.
            AchievementItem[] items = FindObjectsOfType(typeof(AchievementItem)) as AchievementItem[];
            foreach (AchievementItem item in items)
            {
                item.RenewLabel();
            }
            AchievementManager.current.RecalculateNotification();
            AchievementManager.current.RecalculateAchivData();
        }
    }

    /// <summary>
    /// The claim button appears once the count reaches the current target while the achievement is
    /// not complete, and it hides the reward amounts it replaces.
    /// </summary>
    private void IfRewardReady() {
        if (((maxNums.Length - level) == 1) && (IsComplete==false))
        {
            if ((currentNum >= maxNums[level]))
            {
                AllCompleteLabel.SetActive(false);
                ClaimButton.SetActive(true);
                rewardNum.SetActive(false);
                goldIcon.SetActive(false);
                rewardNumSpell.SetActive(false);
                spellIcon.SetActive(false);
                IsReadyToGet = true;
            }
        }
        else if ((level < maxNums.Length) && (IsComplete == false) )
        {
            if ((currentNum >= maxNums[level]))
            {
                AllCompleteLabel.SetActive(false);
                ClaimButton.SetActive(true);
                rewardNum.SetActive(false);
                goldIcon.SetActive(false);
                rewardNumSpell.SetActive(false);
                spellIcon.SetActive(false);
                IsReadyToGet = true;
            }
        }
    }

    /// <summary>
    /// A completed achievement shows only the finished label and overrides any claim state.
    /// </summary>
    public void IsAllComplete() {
        if (IsComplete)
        {
            AllCompleteLabel.SetActive(true);
            ClaimButton.SetActive(false);
            rewardNum.SetActive(false);
            goldIcon.SetActive(false);
            spellIcon.SetActive(false);
            rewardNumSpell.SetActive(false);
        }
    }

    /// <summary>
    /// Replaces the stored amount rather than adding to it, then redraws every item; the level and
    /// completion flag are kept.
    /// </summary>
    public void SetNewCurrentAmount(int curAm) {
        LevelOfAchievement newData = new LevelOfAchievement();
        string json = SPlayerPrefs.GetString(NameOfAchievement, null);
        if (json != null)
        {
            newData = JsonUtility.FromJson<LevelOfAchievement>(json);
        }
        else
        {
            newData.level = 0;
            newData.currentAmount = 0;
            string savingData = JsonUtility.ToJson(newData);
            SPlayerPrefs.SetString(NameOfAchievement, savingData);
            SPlayerPrefs.Save();
        }
        newData.currentAmount = curAm;
        string saveData = JsonUtility.ToJson(newData);
        SPlayerPrefs.SetString(NameOfAchievement, saveData);
        SPlayerPrefs.Save();

        AchievementItem[] items = FindObjectsOfType(typeof(AchievementItem)) as AchievementItem[];
        foreach (AchievementItem item in items)
        {
            item.RenewLabel();
        }

    }
}
