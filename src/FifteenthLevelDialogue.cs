/*
 * Runs a three-part conversation. A moment after the scene starts, it hides the canvas and plays
 * the first dialogue, then shows Positive and Negative so the player can choose. SetPos or SetNeg,
 * called from outside, hides both and plays the matching follow-up dialogue. Either follow-up ends
 * by restoring the canvas and setting IsSpeechFinished on LevelController.current.
 */
using System.Collections;
using UnityEngine;

public class FifteenthLevelDialogue : MonoBehaviour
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

    /// <summary>
    /// The bool from StartDialogue is ignored; reaching this callback means the first dialogue has
    /// closed.
    /// </summary>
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
        Canvas.SetActive(true);
        LevelController.current.IsSpeechFinished = true;
    }

    private void endNegDia(bool i)
    {
        Canvas.SetActive(true);
        LevelController.current.IsSpeechFinished = true;
    }
}
