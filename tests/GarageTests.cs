/*
 * Drives the garage in scene 1, reached by the main menu's store button. It covers browsing
 * vehicles, buying with saved cash, which levels are unlocked, the level-select and low-cash
 * panels, and the back key. Garage saves the cash before the scene loads, so the store reads it
 * when it starts. ShowsVehicle checks in one place every piece of UI that must follow the selected
 * vehicle index. The ad assertions confirm that opening a side panel shows the banner and large
 * native ad, and that closing it hides them again.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GarageTests : GameTest
{
	/// <summary>
	/// The cash is saved before the store button loads the garage, so the garage sees it when it
	/// starts; the 0.02 s wait then advances time past the load.
	/// </summary>
	static void Garage(int cash)
	{
		PlayerPrefs.SetInt("UserEarnedCash", cash);
		Run("Manager StoreButton", "wait 0.02");
	}

	/// <summary>
	/// Fill amounts for the Speed, Accel, Power and Handling bars, one row for each vehicle index
	/// from 0 to 2.
	/// </summary>
	static readonly float[][] bars = { new[] { 0.5f, 0.3f, 0.4f, 0.2f }, new[] { 0.7f, 0.5f, 0.4f, 0.6f }, new[] { 0.9f, 0.7f, 0.6f, 0.7f } };

	static void ShowsVehicle(int item, bool owned, string price)
	{
		Assert.Equal(item, StoreManager.currentItem);
		Assert.Equal(new[] { item == 0, item == 1, item == 2 }, Active("Bike1", "Bike2", "Bike3"));
		// Only the selected vehicle's indicator is yellow; for example, item 1 gives white,
		// yellow, white.
		Assert.Equal(Enumerable.Range(0, 3).Select(i => i == item ? Color.yellow : Color.white), Get<StoreManager>("StoreManager").ActiveItemIndicator.Select(i => i.color));
		Assert.Equal(new[] { !owned, owned }, Active("BuyButton", "PlayButton"));
		// An owned vehicle hides its price image by alpha 0 rather than by deactivating it.
		Assert.Equal(owned ? 0 : 1, Get<CanvasGroup>("PriceImage").alpha);
		Assert.Equal(price, Get<Text>("Price").text);
		Assert.Equal(bars[item], new[] { "Speed", "Accel", "Power", "Handling" }.Select(b => Get<Image>(b).fillAmount));
	}

	[Fact]
	public void StartShowsCashLocksSoundAndTheFirstVehicle()
	{
		PlayerPrefs.SetString("MusicStatus", "OFF");
		PlayerPrefs.SetInt("L1", 1);
		Garage(1500);
		Assert.Equal("Sold", PlayerPrefs.GetString("items_0"));
		Assert.Equal("1500", Get<Text>("TotalCash").text);
		// With only L1 saved, the buttons for levels 1 and 2 can be pressed and level 3 cannot, so
		// a saved flag for one level unlocks the next.
		Assert.Equal(new[] { true, true, false }, Get<StoreManager>("StoreManager").LevelButtons.Take(3).Select(b => b.interactable));
		Assert.True(Get<AudioSource>("StoreManager").enabled);
		Assert.False(Get<AudioSource>("MusicController").enabled);
		ShowsVehicle(0, true, "");
	}

	[Fact]
	public void SavedFlagsUnlockTheNextLevel()
	{
		foreach (int flag in new[] { 1, 2, 3, 5, 6, 7, 8 })
			PlayerPrefs.SetInt("L" + flag, 1);
		Garage(0);
		StoreManager store = Get<StoreManager>("StoreManager");
		// Level n unlocks when flag n-1 is saved, and level 1 always unlocks. Flag 4 is missing,
		// so level 5 stays locked while levels 6 to 8 open from flags 5 to 7. LevelLock has no
		// entry for level 1, so it is compared with this list from level 2 on.
		bool[] unlocked = { true, true, true, true, false, true, true, true };
		Assert.Equal(unlocked, store.LevelButtons.Select(b => b.interactable));
		Assert.Equal(unlocked.Skip(1).Select(u => !u), store.LevelLock.Select(l => l.activeSelf));
	}

	[Fact]
	public void NextAndPreviousBrowseTheVehicles()
	{
		// Vehicle 2 is marked as owned in advance, and the browsing shows that Next stops at the
		// last index and Previous stops at zero.
		PlayerPrefs.SetString("items_2", "Sold");
		Garage(0);
		Run("StoreManager NextButton");
		ShowsVehicle(1, false, "1000$");
		Run("StoreManager NextButton");
		ShowsVehicle(2, true, "");
		Run("StoreManager NextButton");
		ShowsVehicle(2, true, "");
		Run("StoreManager PreviousButton");
		ShowsVehicle(1, false, "1000$");
		Run("StoreManager PreviousButton", "StoreManager PreviousButton");
		ShowsVehicle(0, true, "");
	}

	[Theory]
	[InlineData(1000, true, 0)]
	[InlineData(999, false, 999)]
	public void BuyTakesThePriceOrOpensTheLowCashPanel(int cash, bool bought, int left)
	{
		Garage(cash);
		Run("StoreManager NextButton", "StoreManager BuyButton");
		Assert.Equal(left, PlayerPrefs.GetInt("UserEarnedCash"));
		Assert.Equal(bought ? "Sold" : "", PlayerPrefs.GetString("items_1"));
		Assert.Equal(new[] { !bought, bought }, Active("BuyButton", "PlayButton"));
		Assert.Equal(new[] { bought, !bought }, Active("MainPanel", "LessCashUIPanel"));
		Assert.Equal(!bought, Ads.bannerShown);
		Assert.Equal(!bought, Ads.nativeAds["large"].shown);
		if (bought)
			Assert.Equal(left.ToString(), Get<Text>("TotalCash").text);

		// The banner shown with the low-cash panel is hidden again by its OK button.
		Run("StoreManager OkButton");
		Assert.Equal(new[] { true, false }, Active("MainPanel", "LessCashUIPanel"));
		Assert.False(Ads.bannerShown);
	}

	[Fact]
	public void PlayOpensLevelSelectAndBackReloadsTheGarage()
	{
		Garage(0);
		Run("StoreManager NextButton", "StoreManager PlayButton");
		Assert.Equal(new[] { false, true }, Active("MainPanel", "LevelSelectionPanel"));
		Assert.True(Ads.bannerShown);
		Assert.True(Ads.nativeAds["large"].shown);

		// Back from level select reloads scene 1, which resets the selected vehicle to 0 even
		// though vehicle 1 was chosen; a second Back then loads the menu.
		Run("StoreManager BackButton");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(new[] { true, false }, Active("MainPanel", "LevelSelectionPanel"));
		Assert.Equal(0, StoreManager.currentItem);
		Assert.False(Ads.bannerShown);

		Run("StoreManager BackButton");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void BackKeyClosesOnePanelAtATimeThenLoadsTheMenu()
	{
		Garage(0);
		Run("StoreManager PlayButton", "key Escape");
		Assert.Equal(new[] { true, false }, Active("MainPanel", "LevelSelectionPanel"));
		Assert.False(Ads.bannerShown);

		// Vehicle 1 costs more than the zero cash, so Buy opens the low-cash panel for the back
		// key to close. Closing that panel does not leave the garage.
		Run("StoreManager NextButton", "StoreManager BuyButton", "key Escape");
		Assert.Equal(new[] { true, false }, Active("MainPanel", "LessCashUIPanel"));
		Assert.False(Ads.nativeAds["large"].shown);
		Assert.Equal(1, Application.loadedLevel);

		Run("key Escape");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(8)]
	public void LevelButtonsLoadTheRaceOfTheirLevel(int level)
	{
		Race(level);
		// Every level is raced in scene 3; the level number only chooses which LEVEL object is
		// active.
		Assert.Equal(3, Application.loadedLevel);
		Assert.True(Obj("LEVEL" + level).activeSelf);
		Assert.False(Ads.bannerShown);
		Assert.False(Ads.nativeAds["large"].shown);
	}
}
