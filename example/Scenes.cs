using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes of the build, as Unity would load them from the project: the objects that the
/// scripts look up by name or through their inspector fields, and the inspector's values. No art
/// and no geometry beyond positions.
/// </summary>
public static class Scenes
{
	public const string MainMenu = "MainMenu", Garage = "Garage", Race = "Race";

	/// <summary>Registers the scenes under their build indices; nothing loads 2.</summary>
	public static void Register()
	{
		// Host loads index 0 first, and Application.LoadLevel resolves a scene name to its index
		// through these names.
		Engine.AddScene(0, MainMenu, BuildMainMenu);
		Engine.AddScene(1, Garage, BuildGarage);
		Engine.AddScene(3, Race, BuildRace);
		AndroidJavaObject.installedPackages.Add("com.android.vending");
	}

	/// <summary>
	/// The parent is set before SetActive because activeInHierarchy reads the parent chain. During
	/// a build, SetActive wakes nothing, since Engine holds Awake until the builder returns.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject o = new GameObject(name);
		if (parent != null)
			o.transform.parent = parent.transform;
		o.SetActive(active);
		return o;
	}

	static T Make<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
	{
		return Make(name, parent, active).AddComponent<T>();
	}

	/// <summary>
	/// The scripts' OnTriggerEnter compares this tag, such as "CheckPoint" or "Finish". The
	/// Collider lets Host's enter command pass this object as the trigger that was met.
	/// </summary>
	static GameObject Trigger(string name, string tag, GameObject parent = null, bool active = true)
	{
		GameObject o = Make<Collider>(name, parent, active).gameObject;
		o.tag = tag;
		return o;
	}

	/// <summary>Sets an inspector field, private ones too, as Unity's serializer does.</summary>
	static void Serialize(object target, string field, object value)
	{
		// SetValue throws if the value's type can't be assigned to the field.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
	}

	/// <summary>The music source, saved disabled: the scripts enable it when music is on.</summary>
	static void Music()
	{
		// The object stays active and only its source is disabled, so the Garage builder can find
		// it by name.
		Make<AudioSource>("MusicController").enabled = false;
	}

	/// <summary>
	/// Clips and sprites get names so that show prints them, because Host formats any engine object
	/// by its name.
	/// </summary>
	static UIController Manager(GameObject canvas)
	{
		GameObject manager = Make("Manager");
		manager.AddComponent<AudioSource>().enabled = false;
		UIController ui = manager.AddComponent<UIController>();
		ui.MainSceneName = MainMenu;
		ui.ButtonClickSound = new AudioClip { name = "Click" };
		ui.SoundOnImage = new Sprite { name = "SoundOn" };
		ui.SoundOffImage = new Sprite { name = "SoundOff" };
		ui.MusicOnImage = new Sprite { name = "MusicOn" };
		ui.MusicOffImage = new Sprite { name = "MusicOff" };
		return ui;
	}

	static void BuildMainMenu()
	{
		Music();
		GameObject canvas = Make("Canvas");
		UIController ui = Manager(canvas);
		ui.MainMenuPanel = Make("MainMenuPanel", canvas);
		ui.QuitPanel = Make("QuitPanel", canvas, false);
		ui.SettingPanel = Make("SettingPanel", canvas, false);
		ui.OptionPanel = Make("OptionPanel", canvas, false);
		ui.splashPanel = Make("SplashPanel", canvas, false);
		// These sit under the hidden settings panel, so Find can't reach them until that panel is
		// active.
		ui.SoundButton = Make<Image>("SoundButton", ui.SettingPanel).gameObject;
		ui.MusicButton = Make<Image>("MusicButton", ui.SettingPanel).gameObject;

		// Private inspector fields are set through Serialize, and public ones are assigned
		// directly.
		adInitialize ads = Make<adInitialize>("adInitialize");
		Serialize(ads, "BannerId", "banner-1");
		Serialize(ads, "InterstitialId", "interstitial-1");
		Serialize(ads, "unityid", "unity-1");
		Serialize(ads, "heyzappid", "heyzap-1");
		Serialize(ads, "AppLovin_sdk_Key", "applovin-key-1");
		Serialize(ads, "admobRewardedVideo", "rewarded-1");
		ads.smallNativeID = "native-small-1";
		ads.mediumNativeID = "native-medium-1";
		ads.largeNativeID = "native-large-1";
		ads.smallNativePosition = AdPosition.Bottom;
		ads.mediumNativePosition = AdPosition.Center;
		ads.largeNativePosition = AdPosition.Center;
		ads.largewidth = 320;
		ads.stateText = Make<Text>("StateText", canvas);
	}

	static void BuildGarage()
	{
		Music();
		GameObject canvas = Make("Canvas");
		GameObject manager = Make("StoreManager");
		manager.AddComponent<AudioSource>().enabled = false;
		StoreManager store = manager.AddComponent<StoreManager>();
		// This works only because Music ran first in this builder and left MusicController active.
		store.MusicController = GameObject.Find("MusicController");
		store.LevelSelectSound = new AudioClip { name = "LevelSelect" };
		store.mainPanel = Make("MainPanel", canvas);
		store.LevelSelectionPanel = Make("LevelSelectionPanel", canvas, false);
		store.LessCashUIPanel = Make("LessCashUIPanel", canvas, false);
		store.buyButton = Make("BuyButton", store.mainPanel);
		store.playButton = Make("PlayButton", store.mainPanel);
		store.PriceImage = Make<CanvasGroup>("PriceImage", store.mainPanel).gameObject;
		store.price = Make<Text>("Price", store.PriceImage);
		store.totalEarnedCash = Make<Text>("TotalCash", store.mainPanel);
		store.speed = Make<Image>("Speed", store.mainPanel);
		store.Accel = Make<Image>("Accel", store.mainPanel);
		store.power = Make<Image>("Power", store.mainPanel);
		store.handling = Make<Image>("Handling", store.mainPanel);

		store.CarsParent = Make("CarsParent");
		store.forSaleItems = new GameObject[3];
		store.ActiveItemIndicator = new Image[3];
		for (int i = 0; i < 3; i++)
		{
			store.forSaleItems[i] = Make("Bike" + (i + 1), store.CarsParent, false);
			store.ActiveItemIndicator[i] = Make<Image>("Indicator" + (i + 1), store.mainPanel);
		}
		// Prices match forSaleItems and ActiveItemIndicator by index, so Bike1 costs 0 and Bike3
		// costs 2500.
		store.itemsPrice = new int[] { 0, 1000, 2500 };

		// Each level button is named after the StoreManager method it calls; the locks cover 2..8.
		store.LevelButtons = new Button[8];
		// Seven locks serve eight buttons: button i gets lock index i - 2, so Lock5 is
		// LevelLock[3], under LevelButtons[4].
		store.LevelLock = new GameObject[7];
		for (int i = 1; i <= 8; i++)
		{
			Button button = Make<Button>(i == 1 ? "Level1Bu1tton" : "Level" + i + "Button", store.LevelSelectionPanel);
			// Only the first level starts open. Host.Click refuses a level method whose button
			// isn't interactable, and refuses every level method while LevelSelectionPanel is
			// hidden.
			button.interactable = i == 1;
			store.LevelButtons[i - 1] = button;
			if (i > 1)
				store.LevelLock[i - 2] = Make("Lock" + i, button.gameObject);
		}
	}

	static GameObject ResultPanel(string name, GameObject canvas)
	{
		GameObject panel = Make(name, canvas, false);
		Make<Text>("MissionRewardText", panel);
		Make<Text>("overtakesText", panel);
		Make<Text>("totalCashText", panel);
		return panel;
	}

	/// <summary>A dinosaur on a path, with the fence it knocks down and the trigger where it does.</summary>
	static void Dinosaur<T>(string name, GameObject level, Vector3 start) where T : MonoBehaviour, new()
	{
		GameObject dino = Make(name, level);
		dino.transform.position = start;
		dino.AddComponent<Animation>();
		dino.AddComponent<Collider>();
		hoMove path = dino.AddComponent<hoMove>();
		path.waypoints = new Transform[] { Make(name + "Waypoint", level).transform };
		// For the dinosaur at (3000, 0, 0), the waypoint is at (3000, 0, 100) and the FenceDown
		// trigger is halfway, at (3000, 0, 50).
		path.waypoints[0].position = start + new Vector3(0, 0, 100);
		Animator fence = Make<Animator>(name + "Fence", level);
		fence.enabled = false;
		// Each dinosaur puts its own FenceDown inside its level. Find returns the first active
		// one, so the active level decides which one the name reaches.
		Trigger("FenceDown", "fenceDown", level).transform.position = start + new Vector3(0, 0, 50);
		T script = dino.AddComponent<T>();
		Serialize(script, "Dino", dino.transform);
		Serialize(script, "fence", fence.gameObject);
	}

	static void BuildRace()
	{
		Music();
		GameObject canvas = Make("Canvas");

		GameObject player = Make("PlayerCar");
		player.AddComponent<Rigidbody>();
		player.AddComponent<Collider>();
		// Engine sends Awake, Start and Update to these behaviours in the order they are added
		// here.
		player.AddComponent<PlayerScript>();
		player.AddComponent<controls>();
		BikeControl bike = player.AddComponent<BikeControl>();
		player.AddComponent<PlayerCarExtraEffects>();
		bike.bikeSounds.IdleEngine = Make<AudioSource>("IdleEngine", player);
		bike.bikeSounds.LowEngine = Make<AudioSource>("LowEngine", player);
		bike.bikeSounds.HighEngine = Make<AudioSource>("HighEngine", player);
		// The rivals carry OpponentScript, so entering a checkpoint with OpponentBike1 advances
		// that rival's count.
		for (int i = 1; i <= 4; i++)
		{
			GameObject rival = Make("OpponentBike" + i);
			rival.AddComponent<Collider>();
			rival.AddComponent<OpponentScript>();
		}

		UIController ui = Manager(canvas);
		ui.GamePlayPanel = Make("GamePlayPanel", canvas);
		ui.PausePanel = Make("PausePanel", canvas, false);
		ui.LevelFailedPanel = ResultPanel("LevelFailedPanel", canvas);
		ui.LevelCompletedPanel = ResultPanel("LevelCompletedPanel", canvas);
		ui.dino = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			ui.dino[i] = Make("DinoSound" + (i + 1));
			ui.dino[i].AddComponent<AudioSource>().enabled = false;
		}

		RaceManager race = Make<RaceManager>("RaceManager");
		// With three checkpoints a lap ends on the third. Entering CheckPoint1, 2 and 3 gives
		// playerLap 1 and turns the lap text from "0" into "1".
		race.totalCheckPoints = 3;
		race.totalLaps = 2;
		race.levelClearedReward = 500;
		race.positionText = Make<Text>("PositionText", ui.GamePlayPanel);
		race.currentLapText = Make<Text>("CurrentLapText", ui.GamePlayPanel);
		race.currentLapText.text = "0";
		race.totalLapText = Make<Text>("TotalLapText", ui.GamePlayPanel);
		// This is built hidden at the root, so enter can't name it until a script activates it.
		race.finishImage = Trigger("FinishLine", "Finish", null, false);
		race.fence_Level_3 = Make("FenceLevel3");
		race.fense_level6 = Make("FenceLevel6");
		race.fense_level6_2 = Make("FenceLevel6_2");
		for (int i = 1; i <= 3; i++)
			Trigger("CheckPoint" + i, "CheckPoint").transform.position = new Vector3(0, 0, 100 * i);

		// Index 0 is unused. Level1 and Level2 finish at finishImage, the others at their own line.
		race.LEVEL = new GameObject[9];
		race.Playerpositions = new GameObject[9];
		race.finishLEVEL = new GameObject[9];
		for (int i = 1; i <= 8; i++)
		{
			// Every level starts hidden. StartPoint i goes to x = 1000 * i, so StartPoint3 is at
			// (3000, 0, 0), at yaw 90.
			race.LEVEL[i] = Make("LEVEL" + i, null, false);
			race.Playerpositions[i] = Make("StartPoint" + i, race.LEVEL[i]);
			race.Playerpositions[i].transform.position = new Vector3(1000 * i, 0, 0);
			race.Playerpositions[i].transform.rotation = Quaternion.Euler(0, 90, 0);
			if (i > 2)
				race.finishLEVEL[i] = Trigger("LevelFinish", "Finish", race.LEVEL[i]);
		}

		brontAnimation bront = Make<brontAnimation>("DinoAnimations");
		bront.mytransform = Make<Animation>("DinoLvL1").transform;
		bront.dino = Make<Animation>("carnotaurus").transform;
		bront.dinoSwing = Make<Animation>("stegosaurus").transform;
		Dinosaur<level3dino>("Level3Dino", race.LEVEL[3], new Vector3(3000, 0, 0));
		Dinosaur<dino4>("Dino4", race.LEVEL[4], new Vector3(4000, 0, 0));
		// The chaser gets the player's transform as targetDino, and its two targets are placed at
		// (0, 0, 1000) and (5000, 0, 1000).
		dinolookat chaser = Make<dinolookat>("ChasingDino");
		chaser.targetDino = player.transform;
		chaser.MoveToDino = Make("DinoTarget").transform;
		chaser.MoveToDino.position = new Vector3(0, 0, 1000);
		chaser.MoveToDino1 = Make("DinoTargetLevel5").transform;
		chaser.MoveToDino1.position = new Vector3(5000, 0, 1000);
	}
}
