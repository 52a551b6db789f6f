/*
 * Runs a three-part conversation whose choice is saved. The first dialogue is followed by Positive
 * and Negative, and SetPos or SetNeg plays the matching follow-up dialogue. Each follow-up saves
 * the IsDedEnabled preference, restores the canvas and marks the level speech as finished on
 * LevelController.current.
 */
using System.Collections;
using UnityEngine;

public class FifthLevelPlotBranch : MonoBehaviour
{
    [SerializeField]
    private GameObject Canvas;
    [SerializeField]
    private GameObject Dialogue1;
    [SerializeField]
    private GameObject Dialogue2;
    [SerializeField]
    private GameObject Dialogue3;
    [SerializeField]
    private GameObject Positive;
    [SerializeField]
    private GameObject Negative;

    void Start()
    {
        StartCoroutine(wait());
    }

    private IEnumerator wait()
    {
        yield return new WaitForSeconds(0.05f);
        Canvas.SetActive(false);
        StartCoroutine(Dialogue1.GetComponent<DialogueSys>().StartDialogue(end1dia));
    }

    private void end1dia(bool i)
    {
        Positive.SetActive(true);
        Negative.SetActive(true);
    }

    public void SetPos()
    {
        Positive.SetActive(false);
        Negative.SetActive(false);
        StartCoroutine(Dialogue2.GetComponent<DialogueSys>().StartDialogue(endPosDia));
    }

    public void SetNeg()
    {
        Positive.SetActive(false);
        Negative.SetActive(false);
        StartCoroutine(Dialogue3.GetComponent<DialogueSys>().StartDialogue(endNegDia));
    }

    private void endPosDia(bool i)
    {
        // Saving 1 here keeps MerchEndDialog's DED object active in the final scene. The negative
        // branch saves 0, which makes it hide that object.
        PlayerPrefs.SetInt("IsDedEnabled", 1);
        PlayerPrefs.Save();
        Canvas.SetActive(true);
        LevelController.current.IsSpeechFinished = true;
    }

    private void endNegDia(bool i)
    {
        PlayerPrefs.SetInt("IsDedEnabled", 0);
        PlayerPrefs.Save();
        Canvas.SetActive(true);
        LevelController.current.IsSpeechFinished = true;
    }
}
