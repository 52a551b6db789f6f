/*
 * Enables the button and shows an initialized label at start; ShowAds displays a rewarded ad and
 * ignores its result.
 */
using UnityEngine;
using UnityEngine.UI;

public class TempAds:MonoBehaviour{
	private const string APP_KEY="YOUR_APP_KEY";
	public Button but;
	public Text t;
	void Start(){
		but.enabled=true;
		t.text="INITIALIZED";
		Debug.Log("INITIALIZED");
	}
	public void ShowAds(){
		Ads.RewardedAd.Show(_=>{});
	}
}
