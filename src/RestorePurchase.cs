/*
 * Offers a restore button when a purchase check reports a bundle or ad-removal product as bought
 * but not yet applied locally, and grants the matching rewards when Restore runs. Awake hides the
 * button, then CheckAvailablePurchases runs at once and again every checkPeriod seconds from
 * Update. The button's Button, Image and Text are shown when any of the three flags gets set. The
 * same check decides whether the donate button is visible, and Restore stores checked markers so
 * later checks skip those products.
 */
using UnityEngine;
using UnityEngine.UI;
public class RestorePurchase:MonoBehaviour{
	[SerializeField]private PurchaseManager purch;
	private float checkPeriod=.2f;
	private float tempCheck;
	private Text text;
	private Button button;
	private Image image;
	private bool isAds=false,isFull=false,isFullMax=false;
	private GameObject donateButton;

	void Awake(){
		button=GetComponent<Button>();
		image=GetComponent<Image>();
		text=GetComponentInChildren<Text>();
		donateButton=FindObjectOfType<DonateButton>().gameObject;
		button.enabled=false;
		image.enabled=false;
		text.enabled=false;
		tempCheck=checkPeriod;
		CheckAvailablePurchases();
	}
	void Start(){
		// Start runs after Awake, so this hides the donate button even if the first check showed
		// it; the next periodic check can show it again.
		donateButton.SetActive(false);
	}
	void CheckAvailablePurchases(){
		int tempChecked=SPlayerPrefs.GetInt("adChecked",0);
		int tempFullChecked=SPlayerPrefs.GetInt("fullChecked",0);
		if(SPlayerPrefs.GetInt("IsAllPackBought",0)==0 && tempFullChecked==0){
			if(PurchaseManager.CheckBuyState("bundle2")){
				isFull=true;
				button.enabled=true;
				image.enabled=true;
				text.enabled=true;
			}
			if(PurchaseManager.CheckBuyState("superbundle2")){
				isFullMax=true;
				button.enabled=true;
				image.enabled=true;
				text.enabled=true;
			}
		}
		if(SPlayerPrefs.GetInt("IsAdsRemoved",0)==0 && tempChecked==0 && PurchaseManager.CheckBuyState("onlyads2")){
			isAds=true;
			button.enabled=true;
			image.enabled=true;
			text.enabled=true;
		}
		// First match wins: no network or a finished full check hides the donate button, which
		// shows only while no bundle is owned or found; an uninitialized purchase manager hides it
		// in any case.
		if(Application.internetReachability==NetworkReachability.NotReachable){
			donateButton.SetActive(false);
		}else if(tempFullChecked==1){
			donateButton.SetActive(false);
		}else if(SPlayerPrefs.GetInt("IsAllPackBought",0)==0 && !isFull && !isFullMax){
			donateButton.SetActive(true);
		}else{
			donateButton.SetActive(false);
		}
		if(!purch.IsInitialized()){
			donateButton.SetActive(false);
		}
	}
	public void Restore(){
		// isFullMax is tested first, so if both bundles report bought, only the larger grant of 30
		// gold and 1000 spells applies.
		if(isFullMax){
			SPlayerPrefs.SetInt("IsAdsRemoved",1);
			SPlayerPrefs.Save();
			SPlayerPrefs.SetInt("IsAllPackBought",1);
			SPlayerPrefs.Save();
			PlayerPrefs.SetInt("fourHeart",1);
			PlayerPrefs.Save();
			SPlayerPrefs.SetInt("adChecked",1);
			SPlayerPrefs.Save();
			SPlayerPrefs.SetInt("fullChecked",1);
			SPlayerPrefs.Save();
			Preferences.AddGold(30);
			Preferences.AddSpell(1000);
		}else if(isFull){
			SPlayerPrefs.SetInt("IsAdsRemoved",1);
			SPlayerPrefs.Save();
			SPlayerPrefs.SetInt("IsAllPackBought",1);
			SPlayerPrefs.Save();
			PlayerPrefs.SetInt("fourHeart",1);
			PlayerPrefs.Save();
			SPlayerPrefs.SetInt("adChecked",1);
			SPlayerPrefs.Save();
			SPlayerPrefs.SetInt("fullChecked",1);
			SPlayerPrefs.Save();
			Preferences.AddGold(5);
			Preferences.AddSpell(200);
		}else if(isAds){
			SPlayerPrefs.SetInt("IsAdsRemoved",1);
			SPlayerPrefs.Save();
			SPlayerPrefs.SetInt("adChecked",1);
			SPlayerPrefs.Save();
		}
		button.enabled=false;
		image.enabled=false;
		text.enabled=false;
	}
	void Update(){
		if(tempCheck>0){
			tempCheck-=Time.deltaTime;
		}else{
			CheckAvailablePurchases();
			tempCheck=checkPeriod;
		}
	}
}
