// Stand-in for AdsManager, the game's one door to the ad networks (AdMob, Unity Ads, Heyzap,
// AppLovin). Ad services are not rebuilt: no network is reached. It keeps what would be on
// screen, so that a run can see it, and logs each call.
using System.Collections.Generic;
using UnityEngine;

public class AdsManager
{
	static AdsManager instance;

	public static AdsManager Instance
	{
		get
		{
			if (instance == null)
				instance = new AdsManager();
			return instance;
		}
	}

	/// <summary>Places the banner at the left; read when a banner is created.</summary>
	public static bool BannerAtLeft;

	public class NativeAd
	{
		public string id;
		public int width, height;
		public object position;
		public bool shown;

		public override string ToString()
		{
			return id + " " + width + "x" + height + " " + position + (shown ? " shown" : "");
		}
	}

	/// <summary>Each network started, with the id or key it was started with, in order.</summary>
	public readonly List<string> started = new List<string>();
	public readonly Dictionary<string, NativeAd> nativeAds = new Dictionary<string, NativeAd>();
	public bool bannerShown, bannerAtLeft;
	/// <summary>The full-screen ads loaded and not shown yet.</summary>
	public readonly List<string> loaded = new List<string>();
	public string lastFullScreenAd;

	void StartNetwork(string network, string id)
	{
		started.Add(network + " " + id);
		Debug.Log("Ads: start " + network + " " + id);
	}

	void InitNative(string name, string id, int width, int height, object position)
	{
		nativeAds[name] = new NativeAd { id = id, width = width, height = height, position = position };
		StartNetwork("AdMob " + name + " native", id);
	}

	void Load(string ad)
	{
		loaded.Add(ad);
		Debug.Log("Ads: load " + ad);
	}

	void Show(string ad)
	{
		lastFullScreenAd = ad;
		Debug.Log("Ads: show " + ad);
	}

	void ShowLoaded(string ad)
	{
		if (loaded.Remove(ad))
			Show(ad);
		else
			Debug.Log("Ads: " + ad + " is not loaded");
	}

	void ShowNative(string name, bool shown)
	{
		if (nativeAds.TryGetValue(name, out NativeAd ad))
			ad.shown = shown;
		Debug.Log("Ads: " + (shown ? "show " : "hide ") + name + " native");
	}

	public void initAdmobBanner(string id)
	{
		bannerAtLeft = BannerAtLeft;
		StartNetwork("AdMob banner", id);
	}

	public void initAdmobInterstitial(string id) { StartNetwork("AdMob interstitial", id); }

	public void InitUnityadd(string id) { StartNetwork("Unity Ads", id); }

	public void InitHeyzap(string id) { StartNetwork("Heyzap", id); }

	public void InitAppLovin(string key) { StartNetwork("AppLovin", key); }

	public void initSmallNativeAd(string id, int width, int height, object position) { InitNative("small", id, width, height, position); }

	public void initMediumNativeAd(string id, int width, int height, object position) { InitNative("medium", id, width, height, position); }

	public void initLargeNativeAd(string id, int width, int height, object position) { InitNative("large", id, width, height, position); }

	public void LoadAppLovin() { Load("AppLovin"); }

	public void LoadApLovinRewardedVideo() { Load("AppLovin rewarded video"); }

	public void RequestRewardBasedVideo(string id) { Load("AdMob rewarded video"); }

	public void ShowRewardBasedVideo() { ShowLoaded("AdMob rewarded video"); }

	public void ShowAppLovin() { ShowLoaded("AppLovin"); }

	public void ShowApLovinRewardedVideo() { ShowLoaded("AppLovin rewarded video"); }

	public void ShowInterstitail() { Show("AdMob interstitial"); }

	public void HideAdmobInterstitial()
	{
		if (lastFullScreenAd == "AdMob interstitial")
			lastFullScreenAd = null;
		Debug.Log("Ads: hide AdMob interstitial");
	}

	public void ShowUnityADS() { Show("Unity Ads"); }

	public void heyzapShow() { Show("Heyzap"); }

	public void showTestSuite() { Show("test suite"); }

	public void showHeyzapUnityApplovin() { Show("Heyzap, Unity Ads or AppLovin interstitial"); }

	public void showHeyzapUnityAdmob() { Show("Heyzap, Unity Ads or AdMob interstitial"); }

	public void showUnityAdmob() { Show("Unity Ads or AdMob interstitial"); }

	public void showBanner()
	{
		bannerShown = true;
		Debug.Log("Ads: show banner");
	}

	public void hideBanner()
	{
		bannerShown = false;
		Debug.Log("Ads: hide banner");
	}

	/// <summary>Shows the native ad of that name: small, medium or large.</summary>
	public void showNativeAds(string name) { ShowNative(name, true); }

	public void hideSmallNativeAd() { ShowNative("small", false); }

	public void hideMediumNativeAd() { ShowNative("medium", false); }

	public void hideLargeNativeAd() { ShowNative("large", false); }
}
