using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives every menu and in-game panel, the sound and music toggles and the ads shown with each
/// screen. A scene-level check against MainSceneName decides which panels this instance manages.
/// </summary>
public class UIController : MonoBehaviour
{
	//gameobject of all panels
	public GameObject MainMenuPanel;
	public GameObject QuitPanel;
	public GameObject SettingPanel;
	public GameObject PausePanel;
	public GameObject GamePlayPanel;
	public GameObject LevelFailedPanel;
	public GameObject LevelCompletedPanel;
	/// <summary>
	/// Static so it survives scene loads. It is set true when ads are shown with a panel and false
	/// when they are hidden, so a second panel opening does not request the same ads twice.
	/// </summary>
	public static bool isAds = false;

	//scene name
	public string MainSceneName;
	AudioSource audio;
	//audio clip for button click
	public AudioClip ButtonClickSound;

	//sprites for sound and music buttons
	public Sprite SoundOnImage;
	public Sprite SoundOffImage;
	public Sprite MusicOnImage;
	public Sprite MusicOffImage;

	GameObject MusicController;

	void Start ()
	{
		// Cleared on every scene start, so the first panel opened in a new scene always shows its
		// ads.
		isAds = false;

		// Found by name at runtime. The music toggles and the music checks below depend on an
		// object with this exact name and an AudioSource being in the scene.
		MusicController = GameObject.Find ("MusicController");

        //find an AudioSource on the object
        audio = GetComponent<AudioSource> ();


		//check if scene is main menu scene then check its sound and music status
		if (Application.loadedLevelName == MainSceneName) {
		

		//if sound status is on then turn sound of game ON 
		if (PlayerPrefs.GetString ("SoundStatus") == string.Empty || PlayerPrefs.GetString ("SoundStatus") == "ON") {
						
				// An empty string means the preference was never saved, so a first run counts as
				// sound ON.
				SoundButton.GetComponent<Image> ().sprite = SoundOnImage;

			
			audio.enabled = true;
			

		}

		//if sound status is off then turn sound of game OFF 
		if (PlayerPrefs.GetString ("SoundStatus") == "OFF") {
			SoundButton.GetComponent<Image> ().sprite = SoundOffImage;
			

			
				audio.enabled = false;
		}

		//if music status is on then turn on music 
		if (PlayerPrefs.GetString ("MusicStatus") == string.Empty || PlayerPrefs.GetString ("MusicStatus") == "ON") {
			MusicButton.GetComponent<Image> ().sprite = MusicOnImage;
				// Music is only ever enabled here. When the status is OFF the source keeps
				// whatever enabled state the scene saved it with.
				MusicController.GetComponent<AudioSource>().enabled = true;
	
			
		} else if (PlayerPrefs.GetString ("MusicStatus") == "OFF") {
			MusicButton.GetComponent<Image> ().sprite = MusicOffImage;
		
				}



				//open main menu at game start

				if(MainMenuPanel!=null)
				{
					MainMenuPanel.SetActive (true);
				}
		
				//close quit panel

				if(QuitPanel!=null)
				{
					QuitPanel.SetActive (false);
				}

				//close setting panel

				if(SettingPanel!=null)
				{
					SettingPanel.SetActive (false);
				}


		}

		//check if scene is other then main menu scene then check its sound and music status
		if (Application.loadedLevelName != MainSceneName) {


			if (PlayerPrefs.GetString ("SoundStatus") == string.Empty || PlayerPrefs.GetString ("SoundStatus") == "ON") {

		
			
				audio.enabled = true;
				
				// Assumes dino holds at least six entries in gameplay scenes. Fewer entries throw
				// at this point, and any entries beyond six are left untouched.
				dino[0].GetComponent<AudioSource>().enabled = true;
				dino[1].GetComponent<AudioSource>().enabled = true;
				dino[2].GetComponent<AudioSource>().enabled = true;
				dino[3].GetComponent<AudioSource>().enabled = true;
				dino[4].GetComponent<AudioSource>().enabled = true;
				dino[5].GetComponent<AudioSource>().enabled = true;
				
			} 
			
			

			if (PlayerPrefs.GetString ("MusicStatus") == string.Empty || PlayerPrefs.GetString ("MusicStatus") == "ON") {
				MusicController.GetComponent<AudioSource>().enabled = true;
			}
			

			//close pause panel

			if(PausePanel!=null)
			{
				PausePanel.SetActive (false);
				// Closing a panel at scene start also hides the banner and the large native ad, so
				// ads left over from the previous scene do not stay on screen.
				AdsManager.Instance.hideBanner();
				AdsManager.Instance.hideLargeNativeAd();
				isAds = false;
			}

			//close level failed panel
			if (LevelFailedPanel != null)
			{
				LevelFailedPanel.SetActive(false);
				AdsManager.Instance.hideBanner();
				AdsManager.Instance.hideLargeNativeAd();
				isAds = false;
			}

			//close level passed panel

			if (LevelCompletedPanel != null)
			{
				LevelCompletedPanel.SetActive(false);
				AdsManager.Instance.hideBanner();
				AdsManager.Instance.hideLargeNativeAd();
				isAds = false;
			}

		}


	}

	/// <summary>
	/// Handles the Android back key. Only the first matching branch runs, and the order of the
	/// checks sets which panel takes priority.
	/// </summary>
	void LateUpdate()
	{
		//check if esc button is pressed
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			//check if scene is main menu scene
			if (Application.loadedLevelName == MainSceneName)
			{
				//if main menu panel is active then close it and make quit panel active

				if (MainMenuPanel.activeSelf)
				{


					MainMenuPanel.SetActive(false);
					QuitPanel.SetActive(true);
					if (isAds == false)
					{
						AdsManager.Instance.showHeyzapUnityApplovin();
						AdsManager.Instance.showBanner();
						AdsManager.Instance.showNativeAds("large");

					}
					isAds = true;
				}
				//if quit panel is active then close it and make main menu panel active
				else if (SettingPanel == null && QuitPanel.activeInHierarchy)
				{

					QuitPanel.SetActive(false);
					MainMenuPanel.SetActive(true);
					AdsManager.Instance.hideBanner();
					AdsManager.Instance.hideLargeNativeAd();
					isAds = false;
				}
				//if setting panel is active then close it and make main menu panel active
				else if (SettingPanel != null && SettingPanel.activeInHierarchy)
				{
					SettingPanel.SetActive(false);
					MainMenuPanel.SetActive(true);
				}
				else if (QuitPanel.activeSelf)
				{
					QuitPanel.SetActive(false);
					MainMenuPanel.SetActive(true);
					AdsManager.Instance.hideBanner();
					AdsManager.Instance.hideLargeNativeAd();
					isAds = false;
				}

				else if (OptionPanel.activeSelf)
				{
					MainMenuPanel.SetActive(true);
					OptionPanel.SetActive(false);
					AdsManager.Instance.hideBanner();
					AdsManager.Instance.hideLargeNativeAd();
					isAds = false;
				}
			}

			//check if scene is other then main menu scene
			if (Application.loadedLevelName != MainSceneName)
			{
				//if other panels are not active then pause the game and active pause panel
				if (LevelFailedPanel != null && LevelCompletedPanel != null 
				    && PausePanel != null && !LevelFailedPanel.activeInHierarchy
				    && !LevelCompletedPanel.activeInHierarchy && !PausePanel.activeInHierarchy)
				{
					if (GamePlayPanel.activeSelf)
					{
						// A timeScale of 0 freezes physics and scaled time, and a listener volume
						// of 0 mutes every source. Both must be restored to 1 on resume, restart,
						// home or next level.
						Time.timeScale = 0;
						GamePlayPanel.SetActive(false);
						PausePanel.SetActive(true);
						if (isAds == false)
						{
							AdsManager.Instance.showHeyzapUnityApplovin();
							AdsManager.Instance.showBanner();
							AdsManager.Instance.showNativeAds("large");
						}
						isAds = true;

						AudioListener.volume = 0f;
					}
				}

				//if there is a level failed panel but no level passed panel then pause the game and active pause panel
				else if (LevelFailedPanel != null && LevelCompletedPanel == null && PausePanel != null && !LevelFailedPanel.activeInHierarchy && !PausePanel.activeInHierarchy)
				{
					if (GamePlayPanel.activeSelf)
					{
						Time.timeScale = 0;
						GamePlayPanel.SetActive(false);
						PausePanel.SetActive(true);
						AudioListener.volume = 0f;

						if (isAds == false)
						{
							AdsManager.Instance.showHeyzapUnityApplovin();
							AdsManager.Instance.showBanner();
							AdsManager.Instance.showNativeAds("large");
						}
						isAds = true;
					}



				}

				//if pause panel is active then resume the game
				else if (PausePanel != null && PausePanel.activeInHierarchy)
				{
					Time.timeScale = 1;
					GamePlayPanel.SetActive(true);
					PausePanel.SetActive(false);
					AudioListener.volume = 1f;
					AdsManager.Instance.hideBanner();
					AdsManager.Instance.hideLargeNativeAd();
					isAds = false;
				}
				
				
			}
		}
	}
	
	//for store
	public void StoreButton()
	{
		PlayButtonClick();
		Application.LoadLevel(1);
	}
	
	public void MissionSelectionButton()
	{
		PlayButtonClick();
		MainMenuPanel.SetActive(false);
		// Despite its name, this opens SettingPanel.
		SettingPanel.SetActive(true);
	}
	
	//for exit button in quit panel
	public void YesButton()
	{
		PlayButtonClick();
		Application.Quit();
	}
	
	//for back button in quit panel
	public void NoButton()
	{
		PlayButtonClick();
		QuitPanel.SetActive(false);
		MainMenuPanel.SetActive(true);
		AdsManager.Instance.hideBanner();
		AdsManager.Instance.hideLargeNativeAd();
		isAds = false;
	}
	public GameObject SoundButton;
	public GameObject MusicButton;
	public GameObject splashPanel;

	public GameObject OptionPanel;



	//FOr Level Failed
	public void Levelfailed()
	{
		Time.timeScale = 0;
		AudioListener.volume=0f;
		GamePlayPanel.SetActive (false);
		LevelFailedPanel.SetActive (true);

		// Zeroes the engine volumes on BikeControl.instance. Assumes that singleton exists in
		// every scene where this is called.
		BikeControl.instance.bikeSounds.HighEngine.volume = 0f;
		BikeControl.instance.bikeSounds.IdleEngine.volume = 0f;
		BikeControl.instance.bikeSounds.LowEngine.volume = 0f;
		if (isAds == false)
		{
			AdsManager.Instance.showUnityAdmob();
			AdsManager.Instance.showBanner();
			AdsManager.Instance.showNativeAds("large");
		}
		isAds = true;
	}
	
	//For Level Cleared
	public void LevelCleared()
	{
		Time.timeScale = 0;
		AudioListener.volume = 0f;

		GamePlayPanel.SetActive (false);
		LevelCompletedPanel.SetActive (true);

		if (isAds == false)
		{
			AdsManager.Instance.showUnityAdmob();
			AdsManager.Instance.showBanner();
			AdsManager.Instance.showNativeAds("large");
		}
		isAds = true;
	}
	
	
	//For Level Levelselection and Vehicleselection
	public void LoadGameLevel()
	{
		PlayButtonClick();
		Application.LoadLevel(1);
	}
	
	//For Restart
	public void RestartButton()
	{
		// The engine volumes are zeroed before the reload so the engine sound stops during the
		// scene change.
		BikeControl.instance.bikeSounds.HighEngine.volume = 0f;
		BikeControl.instance.bikeSounds.IdleEngine.volume = 0f;
		BikeControl.instance.bikeSounds.LowEngine.volume = 0f;


		PlayButtonClick();
		AudioListener.volume=1f;
		Time.timeScale=1;
		AdsManager.Instance.hideBanner();
		AdsManager.Instance.hideLargeNativeAd();
		isAds = false;
		// Reloads the current scene by index, which runs Start again and resets all panels.
		Application.LoadLevel(Application.loadedLevel);
	}

	//For Resume Game
	public void ResumeButton()
	{
		PlayButtonClick();
		Time.timeScale = 1;
		
		PausePanel.SetActive (false);
		GamePlayPanel.SetActive (true);
		AudioListener.volume=1f;
		AdsManager.Instance.hideBanner();
		AdsManager.Instance.hideLargeNativeAd();
		isAds = false;
	}

	//For Home Button
	public void HomeButton()
	{
		BikeControl.instance.bikeSounds.HighEngine.volume = 0f;
		BikeControl.instance.bikeSounds.IdleEngine.volume = 0f;
		BikeControl.instance.bikeSounds.LowEngine.volume = 0f;
		PlayButtonClick();

		AudioListener.volume = 1f;
		Time.timeScale=1;
		AdsManager.Instance.hideBanner();
		AdsManager.Instance.hideLargeNativeAd();
		isAds = false;
		Application.LoadLevel(MainSceneName);
	}
	
	//For Level Completed
	public void LoadNextLevelButton()
	{
		BikeControl.instance.bikeSounds.HighEngine.volume = 0f;
		BikeControl.instance.bikeSounds.IdleEngine.volume = 0f;
		BikeControl.instance.bikeSounds.LowEngine.volume = 0f;
		
		AdsManager.Instance.hideBanner();
		AdsManager.Instance.hideLargeNativeAd();
		isAds = false;
		// LoadLevel takes effect at the end of the frame, so the click sound, timeScale and volume
		// lines after it still run first.
		Application.LoadLevel(1);
		PlayButtonClick();
		Time.timeScale=1;
		AudioListener.volume = 1f;
	}

	//pause button
	public void PauseButton()
	{
		PlayButtonClick();
		Time.timeScale = 0;
		
		GamePlayPanel.SetActive (false);
		PausePanel.SetActive (true);
		if (isAds == false)
		{
			AdsManager.Instance.showHeyzapUnityAdmob();
			AdsManager.Instance.showBanner();
			AdsManager.Instance.showNativeAds("large");
		}
		isAds = true;

		AudioListener.volume=0f;
	}

	void PlayButtonClick()
	{
		audio.PlayOneShot (ButtonClickSound);
	}
	
	//For SOund
	public void SoundControlerButton()
	{
		
		// Toggles between ON and OFF. A value that was never saved counts as ON. Any other stored
		// value matches neither branch, so the toggle does nothing.
		if (PlayerPrefs.GetString ("SoundStatus") == string.Empty || PlayerPrefs.GetString ("SoundStatus") == "ON") 
		{
			SoundButton.GetComponent<Image> ().sprite = SoundOffImage;
			
			PlayerPrefs.SetString("SoundStatus","OFF");

			
			// Disabling the AudioSource also silences the click sound played right after it, so
			// only the switch to ON can be heard.
			audio.enabled = false;
			
			PlayButtonClick();
		} 
		else if(PlayerPrefs.GetString ("SoundStatus") == "OFF")
		{
			
			SoundButton.GetComponent<Image> ().sprite = SoundOnImage;
			PlayerPrefs.SetString("SoundStatus","ON");
			
			
			
			audio.enabled = true;


			PlayButtonClick();
		}
	}

	public GameObject[] dino;

	//For Music
	public void MusicControlerButton()
	{
		if (PlayerPrefs.GetString ("MusicStatus") == string.Empty || PlayerPrefs.GetString ("MusicStatus") == "ON") 
		{
			MusicButton.GetComponent<Image>().sprite = MusicOffImage;
			PlayerPrefs.SetString("MusicStatus","OFF");
			
			
			
			MusicController.GetComponent<AudioSource>().enabled = false;
			
			PlayButtonClick();
		} 
		else if(PlayerPrefs.GetString ("MusicStatus") == "OFF")
		{
			
			MusicButton.GetComponent<Image>().sprite = MusicOnImage;
			PlayerPrefs.SetString("MusicStatus","ON");
			
			
			
			MusicController.GetComponent<AudioSource>().enabled = true;
			
			
			PlayButtonClick();
		}
		
		
	}
	
	
	public void NosBosstButtonDown()
	{
		// While the boost button is held, NosStat stays true. Releasing it calls NosBoostButtonUp,
		// which clears it.
		PlayerCarExtraEffects.NosStat=true;
		
	}
	
	public void NosBoostButtonUp()
	{
		PlayerCarExtraEffects.NosStat=false;
		
	}
	
	
	
	//functions to change quality settings of game following button actions
	public void Decrease()
	{
		
		// Moves one step through the quality levels defined in the project. At the lowest or
		// highest level the call changes nothing.
		QualitySettings.DecreaseLevel();
		
		print(QualitySettings.GetQualityLevel());
	}
	
	public void Increase()//високий
	{
		QualitySettings.IncreaseLevel();
		
		print(QualitySettings.GetQualityLevel());
	}
	
	public void options()
	{
		
		audio.PlayOneShot (ButtonClickSound);
		MainMenuPanel.SetActive(false);
		OptionPanel.SetActive(true);
		// Unlike the pause screen, this opens only the banner and the large native ad, with no
		// interstitial.
		if (isAds == false)
		{
			AdsManager.Instance.showBanner();
			AdsManager.Instance.showNativeAds("large");
		}
		isAds = true;

		
		
	}
	
	public void OptionBackBtn()
	{
		audio.PlayOneShot (ButtonClickSound);
		MainMenuPanel.SetActive(true);
		OptionPanel.SetActive(false);
		AdsManager.Instance.hideBanner();
		AdsManager.Instance.hideLargeNativeAd();
		isAds = false;
	}
	public void ShareButton()
	{
		audio.PlayOneShot (ButtonClickSound);	
		SocialNetworks.ShareURL ("Offroad Dino Escape Heavy Bike Racing", "https://play.google.com/store/apps/details?id=com.example.bikegame");
		
	}
	
	public void MoreButton()
	{
		audio.PlayOneShot (ButtonClickSound);	
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Placeholder+Dev");
		
	}
	
	public void CloseButton()
	{
		audio.PlayOneShot (ButtonClickSound);	
		SettingPanel.SetActive(false);
		MainMenuPanel.SetActive(true);
	}
}
