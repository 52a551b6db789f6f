using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Credits sequence with the wife, man and camera moving alongside the names before the menu
/// returns.
/// </summary>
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
        // The black cover fades out while the thank-you text fades in; the cover's completion is
        // ignored.
        StartCoroutine(RealblackScreen.GetComponent<UIVisibilityController>().MakeInvisible(temp));
        StartCoroutine(thx.GetComponent<UIVisibilityController>().MakeVisible(thxVis));
    }
    void temp(bool i)
    {
    }

    void thxVis(bool r)
    {
        StartCoroutine(thx.GetComponent<UIVisibilityController>().MakeInvisible(thxinVis));
    }
    void thxinVis(bool r)
    {
        // Both fades report to ihVis, so the fade-out step is started once per finished fade.
        StartCoroutine(ih.GetComponent<UIVisibilityController>().MakeVisible(ihVis));
        StartCoroutine(ihdesc.GetComponent<UIVisibilityController>().MakeVisible(ihVis));
        // Characters and camera start moving with the first names; their completion is ignored
        // through move.
        StartCoroutine(wife.GetComponent<MoverCharacter>().Move(move));
        StartCoroutine(man.GetComponent<MoverCharacter>().Move(move));
        StartCoroutine(cam.GetComponent<MoverCharacter>().Move(move));
    }
    void ihVis(bool r)
    {
        // Repeated starts on the same controller only reset its flags, so the sequence still
        // advances.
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
        // Last credit pair; its fade-out leads to the final black screen.
        StartCoroutine(nik.GetComponent<UIVisibilityController>().MakeVisible(nikVis));
        StartCoroutine(nikdesc.GetComponent<UIVisibilityController>().MakeVisible(nikVis));
    }
    void nikVis(bool r)
    {
        StartCoroutine(nik.GetComponent<UIVisibilityController>().MakeInvisible(nikinVis));
        StartCoroutine(nikdesc.GetComponent<UIVisibilityController>().MakeInvisible(nikinVis));
    }
    void nikinVis(bool r)
    {
        // Music stops before the screen fades to black.
        GetComponent<AudioSource>().Stop();
        StartCoroutine(RealblackScreen.GetComponent<UIVisibilityController>().MakeVisible(endlol));
    }
    void endlol(bool i)
    {
        // Runs once the black screen is opaque and returns to the menu.
        SceneManager.LoadScene("Menu");
    }

    /// <summary>
    /// No-op callback for the mover coroutines.
    /// </summary>
    void move(bool i)
    {

    }
}
