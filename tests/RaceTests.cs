/*
 * Covers races in scene 3, reached through GameTest.Race, which unlocks the earlier levels and
 * goes through menu, garage and level button. The race is driven by entering checkpoint and finish
 * triggers for the player and the four opponent bikes, and by advancing time with wait. The tests
 * then read the place, lap and result texts, the saved prefs, the time scale and the ad state.
 * They cover level setup, place counting, the payout at the finish for each place and level, pause
 * and the back key, leaving the race, bike controls, timers that stop during a pause, and the
 * dinosaurs' animations and movement.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests : GameTest
{
	[Fact]
	public void StartPlacesThePlayerOnTheChosenLevel()
	{
		Race(3);
		// Only the chosen level's LEVEL object is active, and the player takes that level's start
		// point position and rotation.
		Assert.Equal(Enumerable.Range(1, 8).Select(i => i == 3), Enumerable.Range(1, 8).Select(i => Obj("LEVEL" + i).activeSelf));
		Assert.Equal(Obj("StartPoint3").transform.position, Obj("PlayerCar").transform.position);
		Assert.Equal(Obj("StartPoint3").transform.eulerAngles, Obj("PlayerCar").transform.eulerAngles);
		Assert.Equal(new[] { "OpponentBike1", "OpponentBike2", "OpponentBike3", "OpponentBike4" }, RaceManager.instance.opponentVehicles.Select(o => o.name));
		// On Level 3 FenceLevel3 is inactive and both FenceLevel6 objects are active; Level 6 has
		// the reverse, as checked below.
		Assert.Equal(new[] { false, true, true }, Active("FenceLevel3", "FenceLevel6", "FenceLevel6_2"));
		Assert.Equal("2", Text("TotalLapText"));
		// Past 30 s the finish line stays hidden here, because only Level1 and Level2 open it on a
		// timer.
		Run("wait 31");
		Assert.False(Obj("FinishLine").activeSelf);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	public void FinishLineOpensThirtySecondsIntoTheFirstTwoLevels(int level)
	{
		Race(level);
		FinishLineOpensIn(30);
	}

	static void FinishLineOpensIn(int seconds)
	{
		// Waits (seconds-1).9 first, for example 29.9 for 30, so the line must still be closed
		// just before the mark and open at 30.1 after the extra 0.2.
		Run("wait " + (seconds - 1) + ".9");
		Assert.False(Obj("FinishLine").activeSelf);
		Run("wait 0.2");
		Assert.True(Obj("FinishLine").activeSelf);
	}

	[Fact]
	public void ShortLevelsHideTheirFences()
	{
		Race(6);
		Assert.Equal(new[] { true, false, false }, Active("FenceLevel3", "FenceLevel6", "FenceLevel6_2"));
	}

	[Fact]
	public void PlaceFollowsCheckpointsAndLaps()
	{
		Race(3);
		Run("wait 1");
		// Before any checkpoint the player counts last; one checkpoint then puts it ahead of four
		// rivals who have passed none.
		Assert.Equal("5/5", Text("PositionText"));
		Run("enter PlayerCar CheckPoint1");
		Assert.Equal("1/5", Text("PositionText"));
		Run("enter OpponentBike1 CheckPoint1", "enter OpponentBike1 CheckPoint2");
		// Two passes against the player's one puts OpponentBike1 ahead, and the player's second
		// checkpoint only ties it, which leaves the place at 2/5.
		Assert.Equal("2/5", Text("PositionText"));
		Run("enter PlayerCar CheckPoint2");
		Assert.Equal("2/5", Text("PositionText"));
		Run("enter PlayerCar CheckPoint3");
		Assert.Equal("1/5", Text("PositionText"));
		Assert.Equal("1", Text("CurrentLapText"));
		Run("wait 1");
		Assert.Equal("1/5", Text("PositionText"));
	}

	[Fact]
	public void PassesCountOnceAndEqualCountsChangeNothing()
	{
		Race(3);
		Run("enter OpponentBike1 CheckPoint1", "enter PlayerCar CheckPoint1");
		// A tie keeps the earlier holder ahead: OpponentBike1 reached CheckPoint1 first, so the
		// player is 2/5.
		Assert.Equal("2/5", Text("PositionText"));
		Run("enter PlayerCar CheckPoint2", "wait 1");
		Assert.Equal("1/5", Text("PositionText"));
		Run("enter OpponentBike1 CheckPoint2", "enter OpponentBike1 CheckPoint3");
		Assert.Equal("2/5", Text("PositionText"));
		Run("enter PlayerCar CheckPoint3");
		Assert.Equal("2/5", Text("PositionText"));
		Run("enter PlayerCar CheckPoint1");
		Assert.Equal("1/5", Text("PositionText"));
		Finish();
		// First place here gives 500 overtakes, while the payout test gives first place 400, so
		// the figure depends on the passes made during the race and not on the final place alone.
		Assert.Equal("500", Text("overtakesText"));
	}

	/// <summary>Every place on every level: 1st clears all eight, 2nd up to Level6, 3rd up to Level4, 4th up to Level2.</summary>
	public static IEnumerable<object[]> Places()
	{
		// Highest level each place still clears, indexed by place-1; 5th place clears none.
		int[] lastCleared = { 8, 6, 4, 2, 0 };
		for (int place = 1; place <= 5; place++)
			for (int level = 1; level <= 8; level++)
				yield return new object[] { place, level, level <= lastCleared[place - 1] };
	}

	[Theory]
	[MemberData(nameof(Places))]
	public void RaceEndSettlesByPlaceAndLevel(int place, int level, bool cleared)
	{
		Race(level);
		// Deleting prefs after reaching the race and saving only the cash leaves one saved key.
		// The count below is therefore 2 when the level flag is written and 1 otherwise.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("UserEarnedCash", 50);
		PlaceAt(place);
		Assert.Equal(place + "/5", Text("PositionText"));
		Finish();

		// For example, 3rd place on Level 4 clears: overtakes (5-3)*100 = 200, reward 500, total
		// text 700 and saved cash 750. The same place on Level 5 fails, giving reward 0, total 200
		// and cash 250.
		int overtakes = (5 - place) * 100, reward = cleared ? 500 : 0;
		Assert.Equal(new[] { !cleared, cleared, false }, Active("LevelFailedPanel", "LevelCompletedPanel", "GamePlayPanel"));
		Assert.Equal(new[] { reward + "", overtakes + "", reward + overtakes + "" }, new[] { Text("MissionRewardText"), Text("overtakesText"), Text("totalCashText") });
		Assert.Equal(50 + reward + overtakes, PlayerPrefs.GetInt("UserEarnedCash"));
		Assert.Equal(cleared ? 1 : 0, PlayerPrefs.GetInt("L" + level));
		Assert.Equal(cleared ? 2 : 1, PlayerPrefs.saved.Count);
		// Finishing freezes time, and the result screen's interstitial comes from a different
		// choice of networks than the pause panel's.
		Assert.Equal(0, Time.timeScale);
		Assert.True(Ads.bannerShown);
		Assert.Equal("Unity Ads or AdMob interstitial", Ads.lastFullScreenAd);
	}

	[Fact]
	public void PauseAndResumeByButtonAndBackKey()
	{
		Race(3);
		Run("Manager PauseButton");
		Assert.Equal(new[] { true, false }, Active("PausePanel", "GamePlayPanel"));
		// Pausing sets both the time scale and the listener volume to 0, and resuming sets both
		// back to 1.
		Assert.Equal((0f, 0f), (Time.timeScale, AudioListener.volume));
		Assert.True(Ads.bannerShown);
		Assert.Equal("Heyzap, Unity Ads or AdMob interstitial", Ads.lastFullScreenAd);
		Run("Manager ResumeButton");
		Assert.Equal(new[] { false, true }, Active("PausePanel", "GamePlayPanel"));
		Assert.Equal((1f, 1f), (Time.timeScale, AudioListener.volume));
		Assert.False(Ads.bannerShown);

		// The back key pauses like the button but with another choice of interstitial, and a
		// second back key resumes.
		Run("key Escape");
		Assert.Equal(new[] { true, false }, Active("PausePanel", "GamePlayPanel"));
		Assert.Equal((0f, 0f), (Time.timeScale, AudioListener.volume));
		Assert.Equal("Heyzap, Unity Ads or AppLovin interstitial", Ads.lastFullScreenAd);
		Run("key Escape");
		Assert.Equal(new[] { false, true }, Active("PausePanel", "GamePlayPanel"));
		Assert.Equal((1f, 1f), (Time.timeScale, AudioListener.volume));
		Assert.False(Ads.nativeAds["large"].shown);
	}

	[Fact]
	public void BackKeyDoesNothingOnTheResultPanel()
	{
		Race(3);
		// Finishing without any checkpoint leaves the player 5th and failed; the back key must
		// then neither open the pause panel nor restart time.
		Finish();
		Run("key Escape");
		Assert.Equal(new[] { true, false, false }, Active("LevelFailedPanel", "PausePanel", "GamePlayPanel"));
		Assert.Equal(0, Time.timeScale);
	}

	[Theory]
	[InlineData("RestartButton", 3)]
	[InlineData("HomeButton", 0)]
	[InlineData("LoadNextLevelButton", 1)]
	public void RestartHomeAndNextLevelLeaveTheRace(string button, int scene)
	{
		Race(3);
		// The sounds are held before the button is pressed, so the same sources can be checked
		// after the scene changes.
		BikeControl.BikeSounds sounds = BikeControl.instance.bikeSounds;
		Run("Manager PauseButton", "Manager " + button);
		Assert.Equal(new[] { 0f, 0f, 0f }, new[] { sounds.IdleEngine.volume, sounds.LowEngine.volume, sounds.HighEngine.volume });
		Assert.Equal((1f, 1f), (Time.timeScale, AudioListener.volume));
		Assert.False(Ads.bannerShown);
		Assert.False(Ads.nativeAds["large"].shown);
		Assert.Equal(scene, Application.loadedLevel);
	}

	[Theory]
	[InlineData("", true)]
	[InlineData("OFF", false)]
	public void RaceStartTurnsOnAllowedSoundsAndClosesPanels(string sound, bool on)
	{
		// Opening the options panel first leaves the banner showing, so the race start has to hide
		// ads left open in the menu.
		Run("Manager options");
		PlayerPrefs.SetString("SoundStatus", sound);
		Race(3);
		Assert.Equal(on, Get<AudioSource>("Manager").enabled);
		Assert.Equal(Enumerable.Repeat(on, 6), Enumerable.Range(1, 6).Select(i => Get<AudioSource>("DinoSound" + i).enabled));
		Assert.True(Get<AudioSource>("MusicController").enabled);
		Assert.Equal(new[] { false, false, false }, Active("PausePanel", "LevelFailedPanel", "LevelCompletedPanel"));
		Assert.False(Ads.bannerShown);
		Assert.False(Ads.nativeAds["large"].shown);
		Assert.False(UIController.isAds);
	}

	[Fact]
	public void NosButtonSetsAndClearsTheBoost()
	{
		Race(3);
		Run("Manager NosBosstButtonDown");
		Assert.True(PlayerCarExtraEffects.NosStat);
		Run("Manager NosBoostButtonUp");
		Assert.False(PlayerCarExtraEffects.NosStat);
	}

	[Fact]
	public void ControlsDriveTheBikeAndRestBikeWaitsTwoSeconds()
	{
		Race(3);
		Run("PlayerCar BikeAccelForward 1", "PlayerCar BikeAccelBack 0.5", "PlayerCar BikeSteer -0.25", "PlayerCar BikeHandBrake true", "PlayerCar BikeShift true");
		BikeControl bike = BikeControl.instance;
		Assert.Equal((1f, 0.5f, -0.25f, true, true), (bike.accelFwd, bike.accelBack, bike.steerAmount, bike.brake, bike.shift));

		Rigidbody body = Get<Rigidbody>("PlayerCar");
		// RestBike keeps only the yaw, turning 30, 90, 170 into 0, 90, 0, and adds an upward force
		// of 500000.
		Obj("PlayerCar").transform.eulerAngles = new Vector3(30, 90, 170);
		Run("PlayerCar RestBike");
		Assert.Equal(new Vector3(0, 500000, 0), body.force);
		Assert.Equal(new Vector3(0, 90, 0), Obj("PlayerCar").transform.eulerAngles);
		// A second rest within 2 s does nothing, so the force is still 500000 at 1.9 s. At 2.0 s
		// another 500000 is added, for 1000000.
		Run("wait 1.9", "PlayerCar RestBike");
		Assert.Equal(new Vector3(0, 500000, 0), body.force);
		Run("wait 0.1", "PlayerCar RestBike");
		Assert.Equal(new Vector3(0, 1000000, 0), body.force);
	}

	[Fact]
	public void TimersStopWhileTheGameIsPaused()
	{
		Race(1);
		// 10 s pass before the rest and the pause. The 40 s spent paused must neither open the
		// finish line, nor move the dinosaur's animation on, nor count toward the rest cooldown.
		// After resuming, 20 s of the 30 s finish timer remain.
		Run("wait 10", "PlayerCar RestBike", "Manager PauseButton", "wait 40");
		Assert.False(Obj("FinishLine").activeSelf);
		Assert.Equal("idle", Get<Animation>("carnotaurus").playing);
		Run("PlayerCar RestBike");
		Assert.Equal(new Vector3(0, 500000, 0), Get<Rigidbody>("PlayerCar").force);
		Run("Manager ResumeButton");
		FinishLineOpensIn(20);
	}

	[Fact]
	public void DinosaursLoopTheirAnimations()
	{
		Race(3);
		string[] dinos = { "DinoLvL1", "carnotaurus", "stegosaurus" };
		Assert.Equal(new[] { "idle", "idle", "idle" }, dinos.Select(d => Get<Animation>(d).playing));
		// Sampled at 1.01 s steps: DinoLvL1 idles for 1 s, attacks for 2 s and starts again at 4
		// s. The carnotaurus bites only in the 2 s sample, and the stegosaurus swings in the 2 s
		// and 3 s samples before idling again.
		Run("wait 1.01");
		Assert.Equal(new[] { "bite_or_attack", "idle", "idle" }, dinos.Select(d => Get<Animation>(d).playing));
		Run("wait 1");
		Assert.Equal(new[] { "bite_or_attack", "bite", "swing" }, dinos.Select(d => Get<Animation>(d).playing));
		Run("wait 1");
		Assert.Equal(new[] { "idle", "idle", "swing" }, dinos.Select(d => Get<Animation>(d).playing));
		Run("wait 1");
		Assert.Equal(new[] { "bite_or_attack", "idle", "idle" }, dinos.Select(d => Get<Animation>(d).playing));
	}

	[Theory]
	[InlineData(4, "Dino4", "run")]
	[InlineData(3, "Level3Dino", "idle")]
	public void DinosaursKnockDownTheFenceAndRunOn(int level, string name, string last)
	{
		Race(level);
		Run("wait 1");
		Assert.Equal(level == 3 ? "run" : null, Get<Animation>(name).playing);
		Vector3 before = Obj(name).transform.position;
		// FenceDown makes the dinosaur bite in place and turns the fence animator off until
		// somewhere between 0.4 and 0.6 s. By 1.6 s the dinosaur runs again and has moved.
		Run("enter " + name + " FenceDown", "wait 0.4");
		Assert.Equal("bite", Get<Animation>(name).playing);
		Assert.Equal(before, Obj(name).transform.position);
		Assert.False(Get<Animator>(name + "Fence").enabled);
		Run("wait 0.2");
		Assert.True(Get<Animator>(name + "Fence").enabled);
		Run("wait 1");
		Assert.Equal("run", Get<Animation>(name).playing);
		Assert.NotEqual(before, Obj(name).transform.position);
		// 5.2 s later it shows its final clip, and one more second shows that the clip stays.
		Run("wait 5.2");
		Assert.Equal(last, Get<Animation>(name).playing);
		Run("wait 1");
		Assert.Equal(last, Get<Animation>(name).playing);
	}

	[Theory]
	[InlineData(4, "DinoTarget")]
	[InlineData(5, "DinoTargetLevel5")]
	public void ChasingDinosaurTurnsToThePlayerAndMovesToItsTarget(int level, string target)
	{
		Race(level);
		Vector3 start = Obj("ChasingDino").transform.position, goal = Obj(target).transform.position;
		Run("wait 1");
		Vector3 now = Obj("ChasingDino").transform.position;
		// In the first second the chaser covers 50 units straight toward its target: 50 from the
		// start and the full gap less 50 still to go, each to two decimal places.
		Assert.Equal(50, (now - start).magnitude, 2);
		Assert.Equal((goal - start).magnitude - 50, (goal - now).magnitude, 2);
		Transform dino = Obj("ChasingDino").transform;
		Vector3 toPlayer = Obj("PlayerCar").transform.position - dino.position;
		// It also faces the player: its yaw equals atan2 of the x and z offsets, in degrees, to
		// one decimal place.
		Assert.Equal(System.Math.Atan2(toPlayer.x, toPlayer.z) * 180 / System.Math.PI, dino.eulerAngles.y, 1);
	}
}
