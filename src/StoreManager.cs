/*
 * Runs the vehicle store and level-select menu around the saved cash and level flags. Start marks
 * item 0 as owned, unlocks level buttons from the "L1" to "L7" flags that RaceManager writes,
 * enables sound and music from saved settings, and shows the first item with the saved cash.
 * NextButton and PreviousButton move the shared static currentItem one step. They swap which item
 * is shown and choose between the price with buy button and the play button from its
 * "items_<index>" entry, while Update sets the stat bars for items 0 to 2. BuyButton spends
 * "UserEarnedCash". The level buttons set the static LoadedLevel that RaceManager reads, then load
 * scene 3. The isAds flag pairs each banner and native-ad show with a hide.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreManager : MonoBehaviour {
    public GameObject[] forSaleItems;       // Array to store store items.
    public int[] itemsPrice;                // Array to store item prices.
    /// <summary>
    /// Stat bars whose fill amounts Update sets from currentItem.
    /// </summary>
    public Image speed;
    public Image Accel;
    public Image power;
    public Image handling;
    public Image[] ActiveItemIndicator;     // Array to store indicator items.

    public GameObject buyButton;            // GameObject of buy button.
    public GameObject playButton;           // GameObject of play button.
    public GameObject LessCashUIPanel;      // GameObject to display less amount of User earned Cash in game UI.
    public Text price;                      // Text to show the price of item.              
    public Text totalEarnedCash;            // Text to show how much cash the User have earend in game.   
    int totalItems;                         // Total store items.
    /// <summary>
    /// Static, so its value is shared by every instance and outlives a scene load; Start resets it
    /// to 0.
    /// </summary>
    public static int currentItem = 0;
    public GameObject CarsParent;
    public GameObject LevelSelectionPanel;
    public GameObject MusicController;
    public GameObject mainPanel;
    /// <summary>
    /// Fetched in Start; every button handler plays it first.
    /// </summary>
    AudioSource audio;
    public AudioClip LevelSelectSound;

    /// <summary>
    /// Static, so it keeps its value across the scene load that the level buttons start.
    /// RaceManager reads it to choose the layout, spawn point, fences and reward rules.
    /// </summary>
    public static string LoadedLevel;
    /// <summary>
    /// Index n is unlocked by the saved flag "Ln", so index 0 is left as the scene sets it.
    /// </summary>
    public UnityEngine.UI.Button[]LevelButtons;
    public GameObject PriceImage;
    /// <summary>
    /// LevelLock[n-1] is hidden when flag "Ln" is 1.
    /// </summary>
    public GameObject[] LevelLock;
    /// <summary>
    /// True while the banner and large native ad are up. Show calls are skipped while it is set,
    /// and each hide path clears it.
    /// </summary>
    public static bool isAds;

    // Start is called before the first frame update
    void Start()
    {
        isAds = false;

        currentItem = 0;
        // The first vehicle is always stored as owned, so it can be played without buying.
        PlayerPrefs.SetString("items_" + 0, "Sold");

        Debug.LogError(currentItem + "Start");

        // Price hidden because item 0, shown first, is owned.
        PriceImage.GetComponent<CanvasGroup>().alpha = 0;



        // GetInt gives 0 for an unset key, so a level stays locked until RaceManager saves its
        // flag. For example, "L3" equal to 1 makes LevelButtons[3] interactable and hides
        // LevelLock[2].
        if (PlayerPrefs.GetInt("L1") == 1) 
        {
            LevelButtons[1].interactable = true;
            LevelLock[0].SetActive(false);
        }

        if (PlayerPrefs.GetInt("L2") == 1) 
        {
            LevelButtons[2].interactable = true;
            LevelLock[1].SetActive(false);
        }

        if (PlayerPrefs.GetInt("L3") == 1)
        {
            LevelButtons[3].interactable = true;
            LevelLock[2].SetActive(false);
        }

        if (PlayerPrefs.GetInt("L4") == 1)
        {
            LevelButtons[4].interactable = true;
            LevelLock[3].SetActive(false);
        }

        if (PlayerPrefs.GetInt("L5") == 1)
        {
            LevelButtons[5].interactable = true;
            LevelLock[4].SetActive(false);
        }

        if (PlayerPrefs.GetInt("L6") == 1)
        {
            LevelButtons[6].interactable = true;
            LevelLock[5].SetActive(false);
        }

        if (PlayerPrefs.GetInt("L7") == 1)
        {
            LevelButtons[7].interactable = true;
            LevelLock[6].SetActive(false);
        }

        audio = GetComponent<AudioSource>();

        // Sound is turned on when the saved status is unset or "ON"; any other value leaves the
        // AudioSource as the scene has it.
        if (PlayerPrefs.GetString("SoundStatus") == string.Empty || PlayerPrefs.GetString("SoundStatus") == "ON")
        {
            GetComponent<AudioSource>().enabled = true;

        }

        if (PlayerPrefs.GetString("MusicStatus") == string.Empty || PlayerPrefs.GetString("MusicStatus") == "ON")
        {
            MusicController.GetComponent<AudioSource>().enabled = true;
        }

        // Guarded because the indicator array may be left empty in the inspector.
        if (ActiveItemIndicator.Length > 0)
            ActiveItemIndicator[0].color = Color.yellow;            // make yellow indicator of first car.

        totalEarnedCash.text = ""+PlayerPrefs.GetInt("UserEarnedCash");
        totalItems = forSaleItems.Length;

            // Only item 0 is turned on here; the other items keep their scene state.
            forSaleItems[currentItem].SetActive(true);

        buyButton.SetActive(false);
        playButton.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {

        // Fixed stat values per item index; for an index above 2 the bars keep their last values.
        if (currentItem == 0)
        {
            speed.fillAmount = 0.5f;
            Accel.fillAmount = 0.3f;
            power.fillAmount = 0.4f;
            handling.fillAmount = 0.2f;
        }
        if (currentItem == 1)
        {
            speed.fillAmount = 0.7f;
            Accel.fillAmount = 0.5f;
            power.fillAmount = 0.4f;
            handling.fillAmount = 0.6f;
        }
        if (currentItem == 2)
        {
            speed.fillAmount = 0.9f;
            Accel.fillAmount = 0.7f;
            power.fillAmount = 0.6f;
            handling.fillAmount = 0.7f;
        }
    }

    /// <summary>
    /// Escape steps back: level select goes to the main panel, the low-cash panel closes, and
    /// otherwise scene 0 is loaded.
    /// </summary>
    void LateUpdate()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            audio.Play();
            if (LevelSelectionPanel.activeInHierarchy)
            {

                mainPanel.SetActive(true);
                LevelSelectionPanel.SetActive(false);
                AdsManager.Instance.hideBanner();
                AdsManager.Instance.hideLargeNativeAd();
                isAds = false;


            }
            else if (LessCashUIPanel.activeInHierarchy)
            {

                AdsManager.Instance.hideBanner();
                AdsManager.Instance.hideLargeNativeAd();
                isAds = false;
                LessCashUIPanel.SetActive(false);
               
                mainPanel.SetActive(true);
               

            }
            else
            {

                Application.LoadLevel(0);
            }
        }
    }
    /// <summary>
    /// For example, with three items and currentItem 0, it moves to 1, shows item 1, hides item 0
    /// and checks "items_1". At the last item it does nothing.
    /// </summary>
    public void NextButton()
    {
        audio.Play();

        if (currentItem < totalItems - 1)
        {
            currentItem++;

             
                forSaleItems[currentItem].SetActive(true);
                forSaleItems[currentItem - 1].SetActive(false);
                

                if (PlayerPrefs.GetString("items_" + currentItem) != "Sold")
                {

                    PriceImage.GetComponent<CanvasGroup>().alpha = 1;
                    price.text = itemsPrice[currentItem].ToString() + "$";
                    buyButton.SetActive(true);
                    playButton.SetActive(false);
                }
                else
                {
                    PriceImage.GetComponent<CanvasGroup>().alpha = 0;
                    price.text = string.Empty;
                    buyButton.SetActive(false);
                    playButton.SetActive(true);
                }
            

            // When not empty, the indicator array is indexed like forSaleItems.
            if (ActiveItemIndicator.Length > 0)
            {
                ActiveItemIndicator[currentItem].color = Color.yellow;
                ActiveItemIndicator[currentItem - 1].color = Color.white;
            }
        }
    }

    /// <summary>
    /// Mirror of NextButton: steps back one item, and at item 0 it does nothing.
    /// </summary>
    public void PreviousButton()
    {
        audio.Play();

        if (currentItem > 0)
        {
            currentItem--;
            print(currentItem);
            
                forSaleItems[currentItem].SetActive(true);
                forSaleItems[currentItem + 1].SetActive(false);
                

                if (PlayerPrefs.GetString("items_" + currentItem) != "Sold")
                {
                    PriceImage.GetComponent<CanvasGroup>().alpha = 1;
                    price.text = itemsPrice[currentItem].ToString() + "$";
                    buyButton.SetActive(true);
                    playButton.SetActive(false);
                }
                else
                {
                    PriceImage.GetComponent<CanvasGroup>().alpha = 0;
                    price.text = string.Empty;
                    buyButton.SetActive(false);
                    playButton.SetActive(true);

                }
            

            if (ActiveItemIndicator.Length > 0)
            {
                ActiveItemIndicator[currentItem].color = Color.yellow;
                ActiveItemIndicator[currentItem + 1].color = Color.white;
            }
        }
    }

    /// <summary>
    /// For example, 1200 saved cash and a price of 1000 leaves 200, marks the item "Sold" and shows
    /// play. With too little cash it opens the low-cash panel and the ads.
    /// </summary>
    public void BuyButton()
    {

        audio.Play();         
        if (PlayerPrefs.GetInt("UserEarnedCash") >= itemsPrice[currentItem]) 
        {
            // Detucting Cash from user
            PriceImage.GetComponent<CanvasGroup>().alpha = 0;
            price.text = string.Empty;
            PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") - itemsPrice[currentItem]);
            PlayerPrefs.SetString("items_" + currentItem, "Sold");
            totalEarnedCash.text = "" + PlayerPrefs.GetInt("UserEarnedCash");
            buyButton.SetActive(false);
            playButton.SetActive(true);
        }
        else 
        {
            LessCashUIPanel.SetActive(true);
            mainPanel.SetActive(false);        
            // Shows the ads only if they are not already up, so repeated presses do not stack
            // them.
            if (isAds == false)
            {
                AdsManager.Instance.showBanner();
                AdsManager.Instance.showNativeAds("large");
            }
            isAds = true;
        }
    }

    /// <summary>
    /// Closes the low-cash panel, returns to the main panel and hides the ads.
    /// </summary>
    public void OkButton() 
    {
        audio.Play();      
            LessCashUIPanel.SetActive(false);        
            mainPanel.SetActive(true);
        AdsManager.Instance.hideBanner();
        AdsManager.Instance.hideLargeNativeAd();
        isAds = false;
    }

    /// <summary>
    /// Opens level select and shows the ads once.
    /// </summary>
    public void PlayButton() 
    {
        audio.Play();
        mainPanel.SetActive(false);
        LevelSelectionPanel.SetActive(true);
        if (isAds == false)
        {
            AdsManager.Instance.showBanner();
            AdsManager.Instance.showNativeAds("large");
        }
        isAds = true;
    }

    /// <summary>
    /// On level select it reloads the current scene, which puts the panels back as they were at
    /// Start. Otherwise it loads scene 0.
    /// </summary>
    public void BackButton() 
    {
        audio.Play();
        if (LevelSelectionPanel.activeInHierarchy)
        {
            Application.LoadLevel(Application.loadedLevel);
            AdsManager.Instance.hideBanner();
            AdsManager.Instance.hideLargeNativeAd();
            isAds = false;
        }
        else
        {
            Application.LoadLevel(0);
        }
    }
    /// <summary>
    /// All level buttons load scene 3 and differ only in the LoadedLevel name, which RaceManager
    /// uses to pick the level.
    /// </summary>
    public void Level1Bu1tton() 
    {
        
        audio.Play();
        Application.LoadLevel(3);
        LoadedLevel = "Level1";
        AdsManager.Instance.hideBanner();
        AdsManager.Instance.hideLargeNativeAd();
        isAds = false;
    }
    public void Level2Button() 
    {
        audio.Play();
        Application.LoadLevel(3);
        LoadedLevel = "Level2";
        AdsManager.Instance.hideBanner();
        AdsManager.Instance.hideLargeNativeAd();
        isAds = false;
    }
    public void Level3Button() 
    {
        audio.Play();
        Application.LoadLevel(3);
        LoadedLevel = "Level3";
        AdsManager.Instance.hideBanner();
        AdsManager.Instance.hideLargeNativeAd();
        isAds = false;
    }
    public void Level4Button()
    {
        audio.Play();
        Application.LoadLevel(3);
        LoadedLevel = "Level4";
        AdsManager.Instance.hideBanner();
        AdsManager.Instance.hideLargeNativeAd();
        isAds = false;
    }
    public void Level5Button()
    {
        audio.Play();
        Application.LoadLevel(3);
        LoadedLevel = "Level5";
        AdsManager.Instance.hideBanner();
        AdsManager.Instance.hideLargeNativeAd();
        isAds = false;
    }
    public void Level6Button()
    {
        audio.Play();
        Application.LoadLevel(3);
        LoadedLevel = "Level6";
        AdsManager.Instance.hideBanner();
        AdsManager.Instance.hideLargeNativeAd();
        isAds = false;
    }
    public void Level7Button() 
    {
        audio.Play();
        Application.LoadLevel(3);
        LoadedLevel = "Level7";
        AdsManager.Instance.hideBanner();
        AdsManager.Instance.hideLargeNativeAd();
        isAds = false;
    }
    public void Level8Button() 
    {
        audio.Play();
        Application.LoadLevel(3);
        LoadedLevel = "Level8";
        AdsManager.Instance.hideBanner();
        AdsManager.Instance.hideLargeNativeAd();
        isAds = false;
    }
}
