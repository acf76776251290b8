/*
 * Starts the analytics session and the ad network when this component starts, then requests an
 * interstitial ad straight away; the ad helper is static so other screens can call it too.
 */
using UnityEngine;

public class AdSettings : MonoBehaviour 
{
	public static string chartBoostID = "YOUR_CHARTBOOST_APP_ID_IOS";
	public static string chartBoostSignature = "YOUR_CHARTBOOST_APP_SIGNATURE_IOS";
	public static string chartBoostIDAndroid = "YOUR_CHARTBOOST_APP_ID_ANDROID";
	public static string chartBoostSignatureAndroid = "YOUR_CHARTBOOST_APP_SIGNATURE_ANDROID";
	static bool showAdOnStartup = true;
	void Start()
	{
		FlurryAgent.instance.StartSession ("YOUR_FLURRY_API_KEY");
		
		// The Android ID and signature come first, then the iOS pair.
		Chartboost.init(chartBoostIDAndroid, chartBoostSignatureAndroid , chartBoostID , chartBoostSignature , false);
		ShowChartBoostAd ("Boot Up");
	}
	
	public static void ShowChartBoostAd(string locationString)
	{
		Chartboost.showInterstitial (CBLocation.Default);
	}
	
}
