/*
 * Drives the in-app purchase panel that offers three non-consumable products: ad removal, a bundle
 * and a larger bundle. Start requests each product's price, reads the saved purchase flags to
 * close, dim or keep the offers, and subscribes to the purchase manager's static event. A
 * completed purchase arrives through that event, and its product id selects a grant method that
 * saves flags, adds rewards, refreshes the panel and closes it. The static current reference
 * points at the last instance to run Awake.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using System;

public class BundleDonate : MonoBehaviour
{
    [SerializeField]
    PurchaseManager purch;
    public GameObject BlackScreen;
    public Image LeftBundle;
    public Image top;
    public Text header;
    public Image holderPic;
    public Image pic;
    public Image holderDesc;
    public Image buy;
    public Text text;
    public Text priceLeft, priceRight,priceNewRight;
    public DonateButton dona;
    public GameObject ButtonBundle,ErrorPopup,LoadingPopup;
     public static  BundleDonate current;
    // Use this for initialization
    void Awake()
    {
        current = this;
    }
    void Start()
    {
        // Each coroutine fills its own Text when the price arrives, so these texts can change
        // after the flag checks below have run.
        StartCoroutine(purch.getPrice("onlyads2", priceLeft));
        StartCoroutine(purch.getPrice("bundle2", priceRight));
        StartCoroutine(purch.getPrice("superbundle2", priceNewRight));
        // An owned bundle, or a saved appversion of 3, is treated as owning everything: the ad and
        // heart flags are written as well, and the panel closes at once.
        if (SPlayerPrefs.GetInt("IsAllPackBought", 0) == 1 || SPlayerPrefs.GetInt("appversion", 0) == 3)
        {
            ButtonBundle.SetActive(false);
            SPlayerPrefs.SetInt("IsAdsRemoved", 1);
            SPlayerPrefs.Save();
            SPlayerPrefs.SetInt("IsAllPackBought", 1);
            SPlayerPrefs.Save();
            PlayerPrefs.SetInt("fourHeart", 1);
            PlayerPrefs.Save();
            CloseLabelDonate();
        }
        else if (SPlayerPrefs.GetInt("IsAdsRemoved", 0) == 1 && SPlayerPrefs.GetInt("IsAllPackBought", 0) == 0)
        {
            LeftBundle.color = new Color(LeftBundle.color.r, LeftBundle.color.g, LeftBundle.color.g, 0.4f);
            top.color = new Color(top.color.r, top.color.g, top.color.g, 0.4f);
            header.color = new Color(header.color.r, header.color.g, header.color.g, 0.4f);
            holderPic.color = new Color(holderPic.color.r, holderPic.color.g, holderPic.color.g, 0.4f);
            pic.color = new Color(pic.color.r, pic.color.g, pic.color.g, 0.4f);
            holderDesc.color = new Color(holderDesc.color.r, holderDesc.color.g, holderDesc.color.g, 0.4f);
            buy.color = new Color(buy.color.r, buy.color.g, buy.color.g, 0.4f);
            text.color = new Color(text.color.r, text.color.g, text.color.g, 0.4f);
            buy.gameObject.SetActive(false);
            priceLeft.text = string.Empty;
        }
        // The event is static and outlives this object, so OnDestroy removes the handler to stop
        // it calling into a destroyed panel.
        PurchaseManager.OnPurchaseNonConsumable += PurchaseManager_OnPurchaseNonConsumable;

    }
    void OnDestroy()
    {
        PurchaseManager.OnPurchaseNonConsumable -= PurchaseManager_OnPurchaseNonConsumable;
    }
    /// <summary>
    /// Runs whenever the panel opens and after each grant. Both flags hide the bundle button and
    /// set the donate button's isMoved. Ads removed alone dims the no-ads offer to alpha 0.7 and
    /// labels it bought. With neither flag nothing is changed.
    /// </summary>
    void CheckAvailability()
    {
        if (SPlayerPrefs.GetInt("IsAdsRemoved", 0) == 1 && SPlayerPrefs.GetInt("IsAllPackBought", 0) == 1)
        {
            ButtonBundle.SetActive(false);
            dona.isMoved = true;

        }
        else if (SPlayerPrefs.GetInt("IsAdsRemoved", 0) == 1)
        {
            LeftBundle.color = new Color(LeftBundle.color.r, LeftBundle.color.g, LeftBundle.color.g, 0.7f);
            top.color = new Color(top.color.r, top.color.g, top.color.g, 0.7f);
            header.color = new Color(header.color.r, header.color.g, header.color.g, 0.7f);
            holderPic.color = new Color(holderPic.color.r, holderPic.color.g, holderPic.color.g, 0.7f);
            pic.color = new Color(pic.color.r, pic.color.g, pic.color.g, 0.7f);
            holderDesc.color = new Color(holderDesc.color.r, holderDesc.color.g, holderDesc.color.g, 0.7f);
            buy.color = new Color(buy.color.r, buy.color.g, buy.color.g, 0.7f);
            text.color = new Color(text.color.r, text.color.g, text.color.g, 0.7f);
            buy.gameObject.GetComponent<Image>().color = new Color(buy.gameObject.GetComponent<Image>().color.r, buy.gameObject.GetComponent<Image>().color.g, buy.gameObject.GetComponent<Image>().color.g, 0.7f);

            // Any language other than RUS gives the English label, including an unset key, which
            // reads as empty.
            if (PlayerPrefs.GetString("Language").Equals("RUS"))
            {
                priceLeft.text = "Куплено!";
            }
            else
            {
                priceLeft.text = "Bought!";
            }

        }
    }
    /// <summary>
    /// The loading popup is hidden for every product, and then the id picks the grant; any other id
    /// grants nothing.
    /// </summary>
    private void PurchaseManager_OnPurchaseNonConsumable(PurchaseEventArgs args)
    {
        LoadingPopup.SetActive(false);
        if (args.purchasedProduct.definition.id == "onlyads2")
        {
            BuyNoAds();
        }
        else if (args.purchasedProduct.definition.id == "bundle2")
        {
            BuyAllPack();
        }
        else if (args.purchasedProduct.definition.id == "superbundle2")
        {
            BuyAllBigPack();
        }
    }
    /// <summary>
    /// Offline, only the error popup opens; otherwise the offers are refreshed before the panel and
    /// its backdrop appear.
    /// </summary>
    public void OpenLabelDonate()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ErrorPopup.GetComponent<ErrorPopup> ().OpenPopup ();
        }
        else
        {
            CheckAvailability();
            BlackScreen.SetActive(true);
            gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// The number is passed unchanged to the purchase manager; rewards are granted later through
    /// the purchase event.
    /// </summary>
    public void BuyNonConsumable(int id)
    {
        purch.BuyNonConsumable(id);
    }
    public void CloseLabelDonate()
    {
        BlackScreen.SetActive(false);
        gameObject.SetActive(false);
    }
    /// <summary>
    /// When the network reports unreachable, only the error popup opens and no flag is written; the
    /// same check guards both bundle grants.
    /// </summary>
    public void BuyNoAds()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ErrorPopup.GetComponent<ErrorPopup>().OpenPopup();
        }
        else
        {
            LoadingPopup.SetActive(false);
            SPlayerPrefs.SetInt("IsAdsRemoved", 1);
            SPlayerPrefs.Save();
            CheckAvailability();
            CloseLabelDonate();
        }
    }
    /// <summary>
    /// Grants both flags, 5 gold, 200 spells and the four-heart flag.
    /// </summary>
    public void BuyAllPack()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ErrorPopup.GetComponent<ErrorPopup>().OpenPopup();
        }
        else
        {
            LoadingPopup.SetActive(false);
            SPlayerPrefs.SetInt("IsAdsRemoved", 1);
            SPlayerPrefs.Save();
            SPlayerPrefs.SetInt("IsAllPackBought", 1);
            SPlayerPrefs.Save();
            Preferences.AddGold(5);
            Preferences.AddSpell(200);
            PlayerPrefs.SetInt("fourHeart", 1);
            PlayerPrefs.Save();
            CheckAvailability();
            CloseLabelDonate();
        }
    }

    //----------------------new purchase--------
    public void BuyAllBigPack()
    {

        // Same checks and flags as BuyAllPack, but grants 30 gold and 1000 spells.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ErrorPopup.GetComponent<ErrorPopup>().OpenPopup();
        }
        else
        {
            LoadingPopup.SetActive(false);
            SPlayerPrefs.SetInt("IsAdsRemoved", 1);
            SPlayerPrefs.Save();
            SPlayerPrefs.SetInt("IsAllPackBought", 1);
            SPlayerPrefs.Save();
            Preferences.AddGold(30);
            Preferences.AddSpell(1000);
            PlayerPrefs.SetInt("fourHeart", 1);
            PlayerPrefs.Save();
            CheckAvailability();
            CloseLabelDonate();
        }
    }
}
