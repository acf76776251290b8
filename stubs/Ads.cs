// Stands in for the ad and analytics plug-ins (Chartboost, Flurry, Google Mobile Ads): plain, they
// print what they would show or log. No ad service is reached.
using System;
using UnityEngine;

public class CBLocation
{
	readonly string name;
	CBLocation(string name) { this.name = name; }
	public static readonly CBLocation Default = new CBLocation("Default");
	public override string ToString() => name;
}

public static class Chartboost
{
	public static void init(string appIdAndroid, string signatureAndroid, string appIdIOS, string signatureIOS, bool debug) =>
		Debug.Log("Chartboost: started for " + appIdAndroid);
	public static void showInterstitial(CBLocation location) => Debug.Log("Chartboost: interstitial at " + location);
}

public class FlurryAgent
{
	public static FlurryAgent instance { get; } = new FlurryAgent();
	public void StartSession(string apiKey) => Debug.Log("Flurry: session started");
	public void LogEvent(string eventName) => Debug.Log("Flurry: " + eventName);
}

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top, Bottom }
	public enum Gender { Unknown, Male, Female }

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdRequest
	{
		public class Builder
		{
			/// <summary>
			/// Each builder method here ignores its argument, so requests carry no test device,
			/// keywords or extras, unlike the Google Mobile Ads builder.
			/// </summary>
			public Builder AddTestDevice(string deviceId) => this;
			public Builder AddKeyword(string keyword) => this;
			public Builder SetGender(Gender gender) => this;
			public Builder TagForChildDirectedTreatment(bool tag) => this;
			public Builder AddExtra(string key, string value) => this;
			public AdRequest Build() => new AdRequest();
		}
	}

	public class BannerView
	{
		readonly string id;
		public BannerView(string adUnitId, AdSize size, AdPosition position) { id = adUnitId + " at the " + position; }
		public void LoadAd(AdRequest request) => Debug.Log("AdMob: banner " + id);
		public void Hide() => Debug.Log("AdMob: banner hidden");
		public void Destroy() { }
	}

	public class InterstitialAd
	{
		readonly string id;
		bool loaded;
		public InterstitialAd(string adUnitId) { id = adUnitId; }
		/// <summary>
		/// The ad counts as loaded at once in this stub; the Google Mobile Ads SDK loads over the
		/// network, and that load can fail.
		/// </summary>
		public void LoadAd(AdRequest request) => loaded = true;
		public bool IsLoaded() => loaded;
		public void Show() => Debug.Log("AdMob: interstitial " + id);
	}
}
