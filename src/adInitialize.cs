/*
 * Sets up every ad source once per run through the AdsManager singleton and then gives UI buttons
 * thin wrappers that forward to it. Awake reads the serialized ids, keys and native ad sizes and
 * positions, and a static flag keeps a later instance from repeating the setup. Native ads are
 * shown by the strings "small", "medium" and "large". IsAppInstalled asks the Android package
 * manager whether a package can be launched.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.UI;




public class adInitialize: MonoBehaviour
{
	
	/// <summary>
	/// Static, so it keeps its value when a new scene creates another instance; the first Awake
	/// sets it to false and every later Awake skips the setup block.
	/// </summary>
	public static bool initializeOnce = true;

	//assigning ads methods with button (for testing purpose)
	[SerializeField]
	string BannerId;
	[SerializeField]
	string InterstitialId;
	[SerializeField]
	string unityid;
	[SerializeField]
	string heyzappid;
	[SerializeField]
	string AppLovin_sdk_Key = "YOUR_APPLOVIN_SDK_KEY";
	[SerializeField]
	string admobRewardedVideo;
	public string adcolonyZoneID;
	public string adcolonyAppID;
	public string smallNativeID;
	public string mediumNativeID;
	public string largeNativeID;
	public AdPosition smallNativePosition;
	/// <summary>
	/// Native sizes are passed as width, then height; with these defaults the small slot is 280 by
	/// 80, medium 280 by 132 and large 280 by 250.
	/// </summary>
	public int smallheight = 80;
	public AdPosition mediumNativePosition;
	public int smallwidth = 280;
	public int mediumheight = 132;
	public int mediumwidth = 280;
	public AdPosition largeNativePosition;
	public int largeheight = 250;
	public int largewidth = 280;


	public Text stateText;

	void Awake()
	{			
		// Runs on every Awake, repeats included, so a scene that loads while time was stopped at 0
		// starts moving again.
		Time.timeScale = 1;
		if (initializeOnce) {
			initializeOnce = false;
			AdsManager.BannerAtLeft = true;
			AdsManager.Instance.initAdmobBanner (BannerId);
			AdsManager.Instance.initAdmobInterstitial (InterstitialId);
			AdsManager.Instance.InitUnityadd (unityid);
			AdsManager.Instance.InitHeyzap (heyzappid);
			AdsManager.Instance.InitAppLovin (AppLovin_sdk_Key);
			AdsManager.Instance.LoadAppLovin ();
			// Each native slot gets its id, width, height and position in that order, so swapping
			// the width and height fields changes the ad's shape.
			AdsManager.Instance.initSmallNativeAd (smallNativeID, smallwidth, smallheight, smallNativePosition);
			AdsManager.Instance.initMediumNativeAd (mediumNativeID, mediumwidth, mediumheight, mediumNativePosition);
			AdsManager.Instance.initLargeNativeAd (largeNativeID, largewidth, largeheight, largeNativePosition);
			AdsManager.Instance.LoadApLovinRewardedVideo ();
		}	
		
	}

	public void hideInterstitial()
	{
		AdsManager.Instance.HideAdmobInterstitial ();
	}


	public void requestAdmobRewarded()
	{
		AdsManager.Instance.RequestRewardBasedVideo (admobRewardedVideo);
	}

	public void showAdmobRewarded()
	{
		AdsManager.Instance.ShowRewardBasedVideo ();
	}
	
	public void showSmallNativeAd()
	{
		AdsManager.Instance.showNativeAds("small");		
	}

	public void showmediumNativeAd()
	{

		AdsManager.Instance.showNativeAds("medium");		
	}

	public void showlargeNativeAd()
	{
		AdsManager.Instance.showNativeAds("large");		
	}

	public void showAdmobBanner()
	{
		AdsManager.Instance.showBanner();	
	}

	public void hideSmallNativeAd()
	{
		AdsManager.Instance.hideSmallNativeAd();			
	}

	public void hideMediumNativeAd()
	{
		AdsManager.Instance.hideMediumNativeAd();	
	}

	public void hideLargeNativeAd()
	{
		
		AdsManager.Instance.hideLargeNativeAd();	
		print("hide large native ad");
	}

	public void hideAdmobBanner()
	{	
		AdsManager.Instance.hideBanner();	
	}

	public void showAdmobInterstitial()
	{		
		AdsManager.Instance.ShowInterstitail();
	}
	public void playStoreInstalled()
	{
		// A bool converts to "True" or "False", so the label reads, for example, "False: found"
		// when the package has no launch intent.
		stateText.text = IsAppInstalled("com.android.vending") + ": found";
	}
	/// <summary>
	/// Works only on Android, because it goes through AndroidJavaClass. It returns true only when
	/// getLaunchIntentForPackage gives back an intent; an exception from that call is logged and
	/// counts as not installed.
	/// </summary>
	public bool IsAppInstalled (string bundleID)
	{
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject packageManager = currentActivity.Call<AndroidJavaObject>("getPackageManager");
		Debug.Log(" ********LaunchOtherApp ");
		AndroidJavaObject launchIntent = null; 
		
		try
		{
			launchIntent= packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage",bundleID);
		}
		catch(System.Exception e)
		{  
			Debug.Log("exception"+e.Message);
		}
		// Null here means the package had no launch intent or the call threw.
		if(launchIntent == null)
		{
			return false;
		}
		else
			return true;
	}
	
	public void bundleFromURL()
	{
		// The bundle identifier is added to the query without encoding.
		Application.OpenURL("https://play.google.com/store/search?q=" + Application.bundleIdentifier + "&hl=en");
	}
	
	public void showUnityAD()
	{
		AdsManager.Instance.ShowUnityADS();
	}
	
	
	
	public void showApplovin()
	{
		AdsManager.Instance.ShowAppLovin();
	}
	
	
	public void loadApplovin()
	{
		AdsManager.Instance.LoadAppLovin ();
	}
	
	public void showRewardedApplovin()
	{
		AdsManager.Instance.ShowApLovinRewardedVideo();	
	}
	public void showHeyzap()
	{
		AdsManager.Instance.heyzapShow();
	}

	public void showTestSuite()
	{
		AdsManager.Instance.showTestSuite();

	}


}
