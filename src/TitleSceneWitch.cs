/*
 * Plays the credits as a chain of fades through UIVisibilityController, where each completion
 * callback starts the next step. Start fades the thanks text in while the real black screen fades
 * out. The thanks text then fades out, and the ih, dr and nik name-and-description pairs each fade
 * in and out in turn. The last fade-out stops this object's audio and fades the black screen back
 * in before Menu loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TitleSceneWitch : MonoBehaviour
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
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(thx.GetComponent<UIVisibilityController>().MakeVisible(thxVis));
        StartCoroutine(RealblackScreen.GetComponent<UIVisibilityController>().MakeInvisible(temp));
    }
    /// <summary>
    /// Empty callback for a fade whose completion starts nothing.
    /// </summary>
    void temp(bool i)
    {
    }

    void thxVis(bool r) {
        StartCoroutine(thx.GetComponent<UIVisibilityController>().MakeInvisible(thxinVis));
    }
    void thxinVis(bool r)
    {
        StartCoroutine(ih.GetComponent<UIVisibilityController>().MakeVisible(ihVis));
        StartCoroutine(ihdesc.GetComponent<UIVisibilityController>().MakeVisible(ihVis));
    }
    void ihVis(bool r)
    {
        StartCoroutine(ih.GetComponent<UIVisibilityController>().MakeInvisible(ihinVis));
        StartCoroutine(ihdesc.GetComponent<UIVisibilityController>().MakeInvisible(ihinVis));
    }
    void ihinVis(bool r)
    {
        StartCoroutine(dr.GetComponent<UIVisibilityController>().MakeVisible(drVis));
        StartCoroutine(drdesc.GetComponent<UIVisibilityController>().MakeVisible(drVis));
    }
    void drVis(bool r)
    {
        StartCoroutine(dr.GetComponent<UIVisibilityController>().MakeInvisible(drinVis));
        StartCoroutine(drdesc.GetComponent<UIVisibilityController>().MakeInvisible(drinVis));
    }
    void drinVis(bool r)
    {
        StartCoroutine(nik.GetComponent<UIVisibilityController>().MakeVisible(nikVis));
        StartCoroutine(nikdesc.GetComponent<UIVisibilityController>().MakeVisible(nikVis));
    }
    void nikVis(bool r)
    {
        StartCoroutine(nik.GetComponent<UIVisibilityController>().MakeInvisible(nikinVis));
        StartCoroutine(nikdesc.GetComponent<UIVisibilityController>().MakeInvisible(nikinVis));
    }
    /// <summary>
    /// Each fade takes about 2.5 seconds, so the thanks text and the three pairs use about eight
    /// fades, roughly 20 seconds, before this step runs.
    /// </summary>
    void nikinVis(bool r)
    {
        GetComponent<AudioSource>().Stop();
        // RealblackScreen fades in to cover the screen before the scene changes.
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
