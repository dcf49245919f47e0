/*
 * Loads a top smart banner, which stays hidden until asked for, and an interstitial ad, and opens
 * the more-games link on request. The static instance and DontDestroyOnLoad let other scripts
 * reach these calls from later scenes.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class branding : MonoBehaviour {

	public static branding instance ;
	public string More_Games_Link = string.Empty ;
	public string Admob_inter_Code = string.Empty ;
	public string Admob_banner_Code = string.Empty ;
 
	InterstitialAd Inter;
	BannerView Banview;	
	
	// Use this for initialization
	void Start () {

        instance = this;

        DontDestroyOnLoad(this.gameObject);

        Banview = new BannerView (Admob_banner_Code,AdSize.SmartBanner,AdPosition.Top);
		AdRequest B_request = new AdRequest.Builder ().Build();
		Banview.LoadAd(B_request);
		// The banner is requested at startup but kept hidden until call_admob_banner shows it.
		Banview.Hide();
		prepare_ads();
	}
	
    public void prepare_ads()
    {
        Inter = new InterstitialAd(Admob_inter_Code);
        AdRequest I_request = new AdRequest.Builder().Build();
        Inter.LoadAd(I_request);
    }

	public void call_more_games(){
		
		Application.OpenURL(More_Games_Link);
		
	}
	
	// **************************************************
	//                                ADMOB INTE CALL 
	// **************************************************
	
	public void call_admob_inter(){
		Inter.Show();
        // An interstitial is used once, so a new one is requested right after showing to be ready
        // for the next call.
        prepare_ads();
	}
	
	public void call_admob_banner(){
		Banview.Show();
	}
	
	public void destroy_banner(){
		Banview.Hide();
	}
	
	
	
	// Update is called once per frame
	void Update () {
		
	}
}
