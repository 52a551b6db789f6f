/*
 * When the app goes to the background, closes the shop and ad label and opens pause, unless the
 * win or revive screen is up.
 */
using UnityEngine;

public class Pauser : MonoBehaviour {

    public PauseActivities pas;
    public ShopActivivities shop;
    public FinishGUIController finish;
    public ReviveContoller rev;
    public WatchAdController watchAd;

    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            if (!finish.WinGUI.activeSelf && !rev.GUI.activeSelf)
            {
                shop.CloseShop();
                watchAd.CloseAdLabel();
                pas.OpenPause();
            }
        }
    }
}
