/*
 * Plays the credits as a chain of fades and also moves three characters. Start fades the real
 * black screen out and the thanks text in. From there each step is started by the previous fade's
 * completion callback: thanks out, then the ih, dr and nik pairs in and out, then the audio stops,
 * the black screen fades in and Menu loads. The wife, man and camera movers start together with
 * the first pair's fade-in.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TitlesSceneControllerWWife : MonoBehaviour
{
    public GameObject blackScreen;
    public GameObject RealblackScreen;
    public GameObject thx;
    public GameObject ih;
    public GameObject ihdesc;
    public GameObject dr;
    public GameObject drdesc;
    public GameObject nik;
    public GameObject nikdesc;
    public GameObject wife;
    public GameObject man;
    public GameObject cam;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(RealblackScreen.GetComponent<UIVisibilityController>().MakeInvisible(temp));
        StartCoroutine(thx.GetComponent<UIVisibilityController>().MakeVisible(thxVis));
    }
    /// <summary>
    /// No-op callback used for every description fade and for the opening black-screen fade, so
    /// only one callback moves each step forward.
    /// </summary>
    void temp(bool i)
    {
    }

    void thxVis(bool r)
    {
        StartCoroutine(thx.GetComponent<UIVisibilityController>().MakeInvisible(thxinVis));
    }
    void thxinVis(bool r)
    {
        // The pair fades together; only the name's fade reports, so each step runs once.
        StartCoroutine(ih.GetComponent<UIVisibilityController>().MakeVisible(ihVis));
        StartCoroutine(ihdesc.GetComponent<UIVisibilityController>().MakeVisible(temp));
        // The movers run alongside the rest of the credits. Their callback, move, does nothing, so
        // no fade waits for them to finish.
        StartCoroutine(wife.GetComponent<MoverCharacter>().Move(move));
        StartCoroutine(man.GetComponent<MoverCharacter>().Move(move));
        StartCoroutine(cam.GetComponent<MoverCharacter>().Move(move));
    }
    void ihVis(bool r)
    {
        StartCoroutine(ih.GetComponent<UIVisibilityController>().MakeInvisible(ihinVis));
        StartCoroutine(ihdesc.GetComponent<UIVisibilityController>().MakeInvisible(temp));
    }
    void ihinVis(bool r)
    {
        StartCoroutine(dr.GetComponent<UIVisibilityController>().MakeVisible(drVis));
        StartCoroutine(drdesc.GetComponent<UIVisibilityController>().MakeVisible(temp));
    }
    void drVis(bool r)
    {
        StartCoroutine(dr.GetComponent<UIVisibilityController>().MakeInvisible(drinVis));
        StartCoroutine(drdesc.GetComponent<UIVisibilityController>().MakeInvisible(temp));
    }
    void drinVis(bool r)
    {
        StartCoroutine(nik.GetComponent<UIVisibilityController>().MakeVisible(nikVis));
        StartCoroutine(nikdesc.GetComponent<UIVisibilityController>().MakeVisible(temp));
    }
    void nikVis(bool r)
    {
        StartCoroutine(nik.GetComponent<UIVisibilityController>().MakeInvisible(nikinVis));
        StartCoroutine(nikdesc.GetComponent<UIVisibilityController>().MakeInvisible(temp));
    }
    /// <summary>
    /// This runs only after nik's fade-out. Stopping the audio here leaves the final black-screen
    /// fade silent.
    /// </summary>
    void nikinVis(bool r)
    {
        GetComponent<AudioSource>().Stop();
        StartCoroutine(RealblackScreen.GetComponent<UIVisibilityController>().MakeVisible(loadMenu));
    }
    void loadMenu(bool i)
    {
        SceneManager.LoadScene("Menu");
    }

    void move(bool i)
    {

    }
}
