/*
 * Checks the ad layer reached through AdsManager.Instance. It covers which networks start at
 * launch, with which identifiers and layouts, which adInitialize button commands show or hide each
 * banner, native and full-screen ad, and what the device checks report. Each test begins from
 * GameTest's fresh load of scene 0, so the started list already holds what ran at launch before
 * the test body does anything.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AdsTests : GameTest
{
	[Fact]
	public void AwakeStartsEveryNetworkOncePerRunAndResetsTheTimeScale()
	{
		string[] networks = { "AdMob banner banner-1", "AdMob interstitial interstitial-1", "Unity Ads unity-1", "Heyzap heyzap-1", "AppLovin applovin-key-1",
			"AdMob small native native-small-1", "AdMob medium native native-medium-1", "AdMob large native native-large-1" };
		// The same list is compared again after a trip to the garage and back, so loading scene 0
		// a second time must not start any network twice.
		Assert.Equal(networks, Ads.started);
		Assert.Equal(new[] { "AppLovin", "AppLovin rewarded video" }, Ads.loaded);
		// ToString gives identifier, size and anchor; the large and small native slots differ in
		// both size and anchor.
		Assert.Equal("native-large-1 320x250 Center", Ads.nativeAds["large"].ToString());
		Assert.Equal("native-small-1 280x80 Bottom", Ads.nativeAds["small"].ToString());
		Assert.True(Ads.bannerAtLeft);

		Run("Manager StoreButton");
		// Setting the time scale to zero before leaving the garage shows that the back key's
		// return to scene 0 sets it back to 1.
		Time.timeScale = 0;
		Run("key Escape", "wait 0.02");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(networks, Ads.started);
	}

	[Fact]
	public void ButtonsShowAndHideEachAd()
	{
		Run("adInitialize showAdmobBanner", "adInitialize showSmallNativeAd", "adInitialize showmediumNativeAd", "adInitialize showlargeNativeAd");
		Assert.True(Ads.bannerShown && Ads.nativeAds["small"].shown && Ads.nativeAds["medium"].shown && Ads.nativeAds["large"].shown);
		Run("adInitialize hideAdmobBanner", "adInitialize hideSmallNativeAd", "adInitialize hideMediumNativeAd", "adInitialize hideLargeNativeAd");
		Assert.False(Ads.bannerShown || Ads.nativeAds["small"].shown || Ads.nativeAds["medium"].shown || Ads.nativeAds["large"].shown);

		Run("adInitialize showAdmobInterstitial");
		Assert.Equal("AdMob interstitial", Ads.lastFullScreenAd);
		Run("adInitialize hideInterstitial");
		Assert.Null(Ads.lastFullScreenAd);

		// Without a prior request the rewarded video does not show, so the last full-screen ad
		// stays null until requestAdmobRewarded runs.
		Run("adInitialize showAdmobRewarded");
		Assert.Null(Ads.lastFullScreenAd);
		Run("adInitialize requestAdmobRewarded", "adInitialize showAdmobRewarded");
		Assert.Equal("AdMob rewarded video", Ads.lastFullScreenAd);

		(string button, string ad)[] shows = { ("showUnityAD", "Unity Ads"), ("showApplovin", "AppLovin"), ("showHeyzap", "Heyzap"),
			("showRewardedApplovin", "AppLovin rewarded video"), ("showTestSuite", "test suite") };
		foreach ((string button, string ad) in shows)
		{
			Run("adInitialize " + button);
			Assert.Equal(ad, Ads.lastFullScreenAd);
		}
		// The second network in this pair was already shown in the loop above, and showing it
		// again leaves the previous ad as the last one. Only after loadApplovin does the same show
		// go through.
		Run("adInitialize showHeyzap", "adInitialize showApplovin");
		Assert.Equal("Heyzap", Ads.lastFullScreenAd);
		Run("adInitialize loadApplovin", "adInitialize showApplovin");
		Assert.Equal("AppLovin", Ads.lastFullScreenAd);
	}

	[Theory]
	[InlineData(true, "True: found")]
	[InlineData(false, "False: found")]
	public void PlayStoreInstalledAsksTheDevice(bool installed, string state)
	{
		// Clearing the device's package list makes the check fail; the state text keeps the same
		// suffix either way and only the boolean changes.
		if (!installed)
			AndroidJavaObject.installedPackages.Clear();
		Run("adInitialize playStoreInstalled");
		Assert.Equal(state, Get<Text>("StateText").text);
	}

	[Fact]
	public void BundleFromUrlSearchesTheStoreForThisApp()
	{
		Run("adInitialize bundleFromURL");
		// The search query carries the app's bundle identifier, and the resulting address is read
		// from the console output that GameTest captures.
		Assert.Contains("OpenURL https://play.google.com/store/search?q=com.example.bikegame&hl=en", log.ToString());
	}
}
