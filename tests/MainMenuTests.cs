/*
 * Exercises the main menu in scene 0. It covers the sound and music toggles kept as saved strings,
 * the quit, setting and option panels with the ads that go with them, quality steps, share and
 * store links, and the buttons that open the garage. SoundAndMusicAre checks the button sprites
 * and the audio sources together, because the saved status has to drive both.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : GameTest
{
	static void SoundAndMusicAre(bool on)
	{
		Assert.Equal(on ? "SoundOn" : "SoundOff", Get<Image>("SoundButton").sprite.name);
		Assert.Equal(on ? "MusicOn" : "MusicOff", Get<Image>("MusicButton").sprite.name);
		Assert.Equal(on, Get<AudioSource>("Manager").enabled);
		Assert.Equal(on, Get<AudioSource>("MusicController").enabled);
	}

	[Fact]
	public void StartShowsSavedSoundAndMusicAndOpensTheMainMenu()
	{
		SoundAndMusicAre(true);
		Assert.Equal(new[] { true, false, false }, Active("MainMenuPanel", "QuitPanel", "SettingPanel"));

		PlayerPrefs.SetString("SoundStatus", "OFF");
		PlayerPrefs.SetString("MusicStatus", "OFF");
		// Reloading scene 0 after saving OFF shows that the menu reads the status when it starts.
		Engine.LoadScene(0);
		SoundAndMusicAre(false);
	}

	[Fact]
	public void TogglesFlipTheSavedStatusFromNeverSaved()
	{
		// With nothing saved the status counts as on, so the first press writes OFF.
		Run("Manager SoundControlerButton", "Manager MusicControlerButton");
		Assert.Equal("OFF", PlayerPrefs.GetString("SoundStatus"));
		Assert.Equal("OFF", PlayerPrefs.GetString("MusicStatus"));
		SoundAndMusicAre(false);

		Run("Manager SoundControlerButton", "Manager MusicControlerButton");
		Assert.Equal("ON", PlayerPrefs.GetString("SoundStatus"));
		Assert.Equal("ON", PlayerPrefs.GetString("MusicStatus"));
		SoundAndMusicAre(true);
	}

	[Fact]
	public void BackKeyGoesToTheQuitPanelWithAdsAndBack()
	{
		Run("key Escape");
		Assert.Equal(new[] { false, true }, Active("MainMenuPanel", "QuitPanel"));
		Assert.True(Ads.bannerShown);
		Assert.True(Ads.nativeAds["large"].shown);
		// The first back key opens the quit panel with the banner, the large native ad and an
		// interstitial picked from several networks. The second back key closes the panel and
		// hides the banner and native ad.
		Assert.Equal("Heyzap, Unity Ads or AppLovin interstitial", Ads.lastFullScreenAd);

		Run("key Escape");
		Assert.Equal(new[] { true, false }, Active("MainMenuPanel", "QuitPanel"));
		Assert.False(Ads.bannerShown);
		Assert.False(Ads.nativeAds["large"].shown);

		// A main menu without a setting panel closes the quit panel's ads the same way.
		Get<UIController>("Manager").SettingPanel = null;
		// These two presses open and close the quit panel again; the options button afterwards
		// must still be able to show the banner.
		Run("key Escape", "key Escape");
		Assert.Equal(new[] { true, false }, Active("MainMenuPanel", "QuitPanel"));
		Assert.False(Ads.bannerShown);
		Assert.False(Ads.nativeAds["large"].shown);
		Run("Manager options");
		Assert.True(Ads.bannerShown);
	}

	[Theory]
	[InlineData("MissionSelectionButton", "SettingPanel")]
	[InlineData("options", "OptionPanel")]
	public void BackKeyClosesTheSettingAndOptionPanels(string open, string panel)
	{
		Run("Manager " + open, "key Escape");
		Assert.Equal(new[] { true, false }, Active("MainMenuPanel", panel));
		// Closing either panel with the back key also hides the banner.
		Assert.False(Ads.bannerShown);
	}

	[Fact]
	public void QuitPanelNoGoesBackAndYesQuits()
	{
		Run("key Escape", "Manager NoButton");
		Assert.Equal(new[] { true, false }, Active("MainMenuPanel", "QuitPanel"));
		Assert.False(Ads.bannerShown);
		Assert.False(Ads.nativeAds["large"].shown);
		Assert.False(Engine.quit);

		Run("key Escape", "Manager YesButton");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void SettingAndOptionPanelsAndQuality()
	{
		Run("Manager MissionSelectionButton");
		Assert.Equal(new[] { false, true }, Active("MainMenuPanel", "SettingPanel"));
		Run("Manager CloseButton");
		Assert.Equal(new[] { true, false }, Active("MainMenuPanel", "SettingPanel"));

		Run("Manager options");
		Assert.Equal(new[] { false, true }, Active("MainMenuPanel", "OptionPanel"));
		Assert.True(Ads.bannerShown);
		Assert.True(Ads.nativeAds["large"].shown);
		// The option panel shows the banner and native ad but, unlike the quit panel, no
		// interstitial.
		Assert.Null(Ads.lastFullScreenAd);
		Run("Manager OptionBackBtn");
		Assert.Equal(new[] { true, false }, Active("MainMenuPanel", "OptionPanel"));
		Assert.False(Ads.bannerShown);
		Assert.False(Ads.nativeAds["large"].shown);

		// Quality steps are relative to the current level: one Increase and then two Decrease end
		// one level below the start.
		int level = QualitySettings.GetQualityLevel();
		Run("Manager Increase");
		Assert.Equal(level + 1, QualitySettings.GetQualityLevel());
		Run("Manager Decrease", "Manager Decrease");
		Assert.Equal(level - 1, QualitySettings.GetQualityLevel());
	}

	[Fact]
	public void ShareAndMoreOpenTheirAddresses()
	{
		Run("Manager ShareButton", "Manager MoreButton");
		// Both addresses are read from the console output captured by GameTest.
		Assert.Contains("Share \"Offroad Dino Escape Heavy Bike Racing\" https://play.google.com/store/apps/details?id=com.example.bikegame", log.ToString());
		Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Placeholder+Dev", log.ToString());
	}

	[Theory]
	[InlineData("StoreButton")]
	[InlineData("LoadGameLevel")]
	public void StoreAndPlayOpenTheGarage(string button)
	{
		// The store and play buttons both load scene 1 with the store manager active.
		Run("Manager " + button);
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Obj("StoreManager").activeInHierarchy);
	}
}
