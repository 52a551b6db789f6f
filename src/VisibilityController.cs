/*
 * Runs the opening titles. On Start the mid and year texts fade in and then out together, chained
 * through mid's completion callbacks. When they are gone, the black screen starts fading out and
 * the CameraMover found in the scene begins following its target. Skip instead fades the black
 * screen in and loads CutSceneFirst2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class VisibilityController : MonoBehaviour
{
    public GameObject mid;
    public GameObject year;
    public GameObject blackScreen;
    private CameraMover cam;
    private bool visEnd;
    private bool invisEnd;

    private void Start()
    {
        cam = FindObjectOfType<CameraMover>();
 
        firstVisibility();
    }

    public void firstVisibility()
    {
        // Both texts fade together; only mid reports, so the fade-out step runs once.
        StartCoroutine(mid.GetComponent<UIVisibilityController>().MakeVisible(BecameVisible));
        StartCoroutine(year.GetComponent<UIVisibilityController>().MakeVisible(end => { }));

    }

    private void BecameVisible(bool end)
    {
            firstInvisibility();
    }


    public void firstInvisibility()
    {
        StartCoroutine(mid.GetComponent<UIVisibilityController>().MakeInvisible(BecameInvisible));
        StartCoroutine(year.GetComponent<UIVisibilityController>().MakeInvisible(end => { }));
    }

    private void BecameInvisible(bool end)
    {
        StartCoroutine(blackScreen.GetComponent<UIVisibilityController>().MakeInvisible(BecameInvisible));
        // SetMotionOn starts the camera's delayed dialogue only on its first call.
        cam.SetMotionOn();
    }

    public void Skip()
    {
        StartCoroutine(blackScreen.GetComponent<UIVisibilityController>().MakeVisible(BlackScreenVisible));
    }


    private void BlackScreenVisible(bool o)
    {
        SceneManager.LoadScene("CutSceneFirst2");
    }
}
