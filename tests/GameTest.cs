using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the example host does, from a clean run: nothing saved, the
/// scripts' static fields as at launch, scene 0 loaded. Commands go through the host.
/// </summary>
public abstract class GameTest
{
	protected readonly StringWriter log = new StringWriter();

	protected GameTest()
	{
		Engine.Reset();
		UIController.isAds = false;
		StoreManager.currentItem = 0;
		StoreManager.LoadedLevel = null;
		StoreManager.isAds = false;
		RaceManager.instance = null;
		adInitialize.initializeOnce = true;
		BikeControl.instance = null;
		PlayerCarExtraEffects.NosStat = false;
		AdsManager.BannerAtLeft = false;
		typeof(AdsManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Console.SetOut(log);
		Scenes.Register();
		Engine.LoadScene(0);
	}

	protected static void Run(params string[] lines)
	{
		foreach (string line in lines)
			Host.Run(line);
	}

	protected static GameObject Obj(string name)
	{
		return Engine.objects.First(o => o.name == name);
	}

	protected static T Get<T>(string name)
	{
		return Obj(name).GetComponent<T>();
	}

	/// <summary>The text of the active object of that name.</summary>
	protected static string Text(string name)
	{
		return GameObject.Find(name).GetComponent<Text>().text;
	}

	protected static AdsManager Ads { get { return AdsManager.Instance; } }

	protected static bool[] Active(params string[] names)
	{
		return names.Select(n => Obj(n).activeSelf).ToArray();
	}

	protected static string LevelButton(int level)
	{
		return level == 1 ? "Level1Bu1tton" : "Level" + level + "Button";
	}

	/// <summary>From the main menu through the garage to the race of that level, unlocked.</summary>
	protected static void Race(int level)
	{
		for (int i = 1; i < level; i++)
			PlayerPrefs.SetInt("L" + i, 1);
		Run("Manager StoreButton", "StoreManager PlayButton", "StoreManager " + LevelButton(level));
		Assert.Equal("Level" + level, StoreManager.LoadedLevel);
	}

	/// <summary>
	/// Puts the player at that place. Level5 counts the player ahead with fewer checkpoints: the
	/// player passes one and 5-place rivals pass two. Elsewhere rivals 1 to place-1 finish a lap,
	/// the others pass one checkpoint, and the player passes two.
	/// </summary>
	protected static void PlaceAt(int place)
	{
		bool inverted = StoreManager.LoadedLevel == "Level5";
		if (inverted)
			Run("enter PlayerCar CheckPoint1");
		for (int i = 1; i <= 4; i++)
			for (int c = 1; c <= (inverted ? (i <= 5 - place ? 2 : 0) : i < place ? 3 : 1); c++)
				Run("enter OpponentBike" + i + " CheckPoint" + c);
		if (!inverted)
			Run("enter PlayerCar CheckPoint1", "enter PlayerCar CheckPoint2");
	}

	/// <summary>The player crosses the level's finish: on Level1 and Level2 it opens after 30 s.</summary>
	protected static void Finish()
	{
		if (StoreManager.LoadedLevel == "Level1" || StoreManager.LoadedLevel == "Level2")
			Run("wait 30", "enter PlayerCar FinishLine");
		else
			Run("enter PlayerCar LevelFinish");
	}
}
