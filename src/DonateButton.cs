/*
 * Hides the bundle button when the bundle is owned or the network is unreachable. This is checked
 * at Start and again each time this object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class DonateButton : MonoBehaviour
{
    public GameObject ButtonBundle;

    [HideInInspector]
    public bool isMoved;
    private Button button;
      public GameObject[] stars;
    private Image image;
    private float tempCheck;
    private float checkPeriod = 2.0f;
    // Use this for initialization
    void Start()
    {
        button = GetComponent<Button>();
        image = GetComponent<Image>();
        
        // An owned bundle also writes the ad and heart flags so they stay consistent with it, and
        // sets isMoved.
        if (SPlayerPrefs.GetInt("IsAllPackBought", 0) == 1)
        {
            SPlayerPrefs.SetInt("IsAdsRemoved", 1);
            SPlayerPrefs.Save();
            SPlayerPrefs.SetInt("IsAllPackBought", 1);
            SPlayerPrefs.Save();
            PlayerPrefs.SetInt("fourHeart", 1);
            PlayerPrefs.Save();
            ButtonBundle.SetActive(false);
            isMoved = true;
        }
        else if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ButtonBundle.SetActive(false);
        }
    }
    void OnEnable()
    {

        // Network is checked before ownership here, the reverse of Start. Either way the button
        // can only be hidden here, never shown again.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ButtonBundle.SetActive(false);

        }
        else if (SPlayerPrefs.GetInt("IsAllPackBought", 0) == 1)
        {
            ButtonBundle.SetActive(false);


        }
    }
}
