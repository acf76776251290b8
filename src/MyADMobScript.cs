using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
public class MyADMobScript : MonoBehaviour 
{
	public static MyADMobScript instance;
	BannerView bannerView;
	InterstitialAd interstialAd;
	 public static string interstialId = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
	public static  string bottomBannerID = "YOUR_ADMOB_BANNER_UNIT_ID";
	public static string bannerObvevio = "YOUR_ADMOB_SECOND_BANNER_UNIT_ID";
	string admobBannerID = string.Empty;
	void Awake()
	{
		instance = this;
		
	}
	void Start () 
	{
		// About 30% of sessions use the bottom banner ID; the rest use the other one.
		if( Random.value <0.3f)
		{
			admobBannerID = bottomBannerID;
		}
		else {
			
			admobBannerID = bannerObvevio;
		}
		
		print ("Admob");
		RequestInterstial();
	}
	
	/// <summary>
	/// Not called from Start. Calling it creates and loads a new banner each time.
	/// </summary>
	internal void RequestBanner()
	{
		// Create a smart banner at the bottom of the screen.
		bannerView = new BannerView(admobBannerID, AdSize.SmartBanner, AdPosition.Bottom);
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		// Load the banner with the request.
		bannerView.LoadAd(request);
	}
	
	/// <summary>
	/// Loaded once at startup so an interstitial can be ready when one is shown.
	/// </summary>
	void RequestInterstial()
	{
		// Create an interstitial.
		interstialAd = new InterstitialAd(interstialId);
		
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		
		
		// Load the interstitial with the request.
		interstialAd.LoadAd(request);
		
	}
	/// <summary>
	/// Does nothing until the interstitial has finished loading.
	/// </summary>
	internal void ShowInterstialAd()
	{
		if(interstialAd != null && interstialAd.IsLoaded())
		{
			interstialAd.Show();
		}
	}
	AdRequest createAdRequest() {
		return new AdRequest.Builder().
			AddTestDevice("SIMULATOR").
				// An example device ID
				AddTestDevice("0123456789ABCDEF0123456789ABCDEF").
				AddKeyword("game").
				SetGender(Gender.Male).
				TagForChildDirectedTreatment(false).
				AddExtra("color_bg", "9B30FF").
				Build();
	}	
	
	/// <summary>
	/// The banner is hidden before it is destroyed.
	/// </summary>
	internal void DestroyBanner()
	{
		if(bannerView != null)
		{
			bannerView.Hide();
			bannerView.Destroy();
		}
	}
}
