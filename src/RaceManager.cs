/*
 * Tracks the player's race place against four opponent bikes each frame and settles the payout
 * when the race ends. Start reads the static StoreManager.LoadedLevel, turns on that level's scene
 * object, puts the player car at that level's spawn point, finds the opponents by name and hides
 * certain fences on levels 3 and 6. LateUpdate compares the lap and checkpoint counters of
 * PlayerScript and OpponentScript, moves a place counter up or down, and shows it as "place/field
 * size". RaceEnd is called from outside. It uses that place and the level name to call
 * LevelCleared or Levelfailed on the UIController, fill in the reward texts, add to the saved
 * "UserEarnedCash", and set the level's "L" flag that StoreManager reads to unlock the next level.
 */
using UnityEngine;
using UnityEngine.UI;

public class RaceManager : MonoBehaviour
{
    /// <summary>
    /// Start sets this only while it is null, so a second RaceManager leaves the first in place.
    /// Unity's overloaded == treats a destroyed object as null, so a manager in a newly loaded
    /// scene takes over from one that has been destroyed.
    /// </summary>
    public static RaceManager instance;
    /// <summary>
    /// Start replaces whatever the inspector holds with a new array of four bikes found by name, so
    /// only those four are compared in LateUpdate.
    /// </summary>
    public GameObject[] opponentVehicles;
    GameObject playerVehicle;
    public int totalCheckPoints;
    /// <summary>
    /// positionText is rewritten every LateUpdate and totalLapText is set once in Start from
    /// totalLaps.
    /// </summary>
    public Text positionText, currentLapText, totalLapText;
    public int totalLaps = 1;
    /// <summary>
    /// Set in Start to opponentVehicles.Length, which is 4. That makes the field size 5, and it is
    /// also the upper limit on position.
    /// </summary>
    int totalOpponents;
    /// <summary>
    /// Set in the inspector and paid on top of the overtake cash only when RaceEnd treats the
    /// finish as a clear; a failed finish shows and pays 0 for it.
    /// </summary>
    public int levelClearedReward;
    /// <summary>
    /// overtakes goes up by one each time LateUpdate improves the player's place while that place
    /// is above 1. RaceEnd pays it at 100 cash each, and nothing in this class lowers it.
    /// </summary>
    int overtakes, pickups;
    /// <summary>
    /// These result texts are looked up by name inside RaceEnd, after the UIController call in each
    /// branch. GameObject.Find only returns active objects, so if they are inactive at lookup time
    /// the following GetComponent calls fail.
    /// </summary>
    GameObject totalCash, overtakecash, missionrewardtext;
    /// <summary>
    /// Found by the name "Manager" in Start. It must carry a UIController, because RaceEnd calls
    /// LevelCleared or Levelfailed on it.
    /// </summary>
    GameObject UiManager;
    /// <summary>
    /// finishImage is turned on by finishLine 30 seconds after Start, on Level1 and Level2 only.
    /// The fence objects are turned off in Start on Level3 (fence_Level_3) and Level6 (fense_level6
    /// and fense_level6_2).
    /// </summary>
    public GameObject finishImage,fense_level6,fense_level6_2,fence_Level_3;
    public GameObject[] finishLEVEL;
    /// <summary>
    /// Indexed directly by the level number 1 to 8, so entry 0 is never touched and the array needs
    /// at least nine entries.
    /// </summary>
    public GameObject [] LEVEL;
    /// <summary>
    /// Spawn points use the same 1-to-8 indexing as LEVEL; the transform at index n gives the
    /// player car's start position and rotation on level n.
    /// </summary>
    public GameObject[]Playerpositions;
    /// <summary>
    /// One flag per opponent, in the same order as opponentVehicles. A flag is true while that
    /// opponent has been counted as behind the player, so each pass or loss of place changes
    /// position only once. The array is fixed at four entries and must stay as long as
    /// opponentVehicles.
    /// </summary>
    private bool[] opponentLogicBool = new bool[] { false, false, false, false };

    /// <summary>
    /// Place in the race, where 1 is best. It starts at 5 (last of five) and LateUpdate keeps it
    /// between 1 and totalOpponents + 1.
    /// </summary>
    int position = 5;

    /// <summary>
    /// Must finish before the first LateUpdate, which needs playerVehicle, opponentVehicles and
    /// totalOpponents to be set.
    /// </summary>
    void Start()
    {
        if (instance == null)
        {
            instance = this;
        }
        
        // The object named "PlayerCar" must exist and be active when Start runs; LateUpdate reads
        // its PlayerScript every frame.
        playerVehicle = GameObject.Find("PlayerCar");
        
        // Matches the loaded level name against "Level1" through "Level8". For example, "Level3"
        // gives i = 3, so LEVEL[3] is turned on and the car is moved to Playerpositions[3]. Any
        // other name, including null, matches nothing, and the car stays where the scene placed
        // it.
        for(int i=1; i<=8;i++)
        {
            if(StoreManager.LoadedLevel=="Level"+i)
            {
                LEVEL[i].SetActive(true);
                playerVehicle.transform.position = Playerpositions[i].transform.position;
                playerVehicle.transform.rotation = Playerpositions[i].transform.rotation;
            }
        }
        // GameObject.Find returns null for a missing or inactive object, and LateUpdate calls
        // GetComponent on every entry. So all four bikes, OpponentBike1 to OpponentBike4, must be
        // present and active, and each must carry an OpponentScript.
        opponentVehicles = new GameObject[4];
        opponentVehicles[0] = GameObject.Find("OpponentBike1");
        opponentVehicles[1] = GameObject.Find("OpponentBike2");
        opponentVehicles[2] = GameObject.Find("OpponentBike3");
        opponentVehicles[3] = GameObject.Find("OpponentBike4");

        // Level3 alone hides fence_Level_3; on other levels it keeps its scene state.
        if (StoreManager.LoadedLevel == "Level3")
        {
            fence_Level_3.SetActive(false);
        }
        // Level6 hides both of its fence objects.
        if (StoreManager.LoadedLevel == "Level6")
        {
            fense_level6.SetActive(false);
            fense_level6_2.SetActive(false);
        }

        UiManager = GameObject.Find("Manager");
        // Taken after the array is rebuilt, so it is always 4 here regardless of the inspector
        // array.
        totalOpponents = opponentVehicles.Length;
        // Shows the lap total once; the lap total is not changed anywhere in this class after
        // this.
        totalLapText.text = "" + totalLaps;

        // Invoke finds finishLine by its name as a string, so renaming the method breaks this call
        // without a compile error. On Level1 and Level2 the finish image appears 30 seconds in. On
        // other levels it keeps whatever state the scene gives it.
        if(StoreManager.LoadedLevel=="Level1"||StoreManager.LoadedLevel=="Level2")
        Invoke("finishLine", 30);        // open finish line
    }

    /// <summary>
    /// Runs after every Update in the frame, so any counter changes the player and opponent scripts
    /// make in Update that frame are already in place when places are compared.
    /// </summary>
    void LateUpdate()
    {
        // Every level except Level5 counts the player ahead of an opponent when the player is on a
        // higher lap, or on the same lap at a higher checkpoint. Level5 has its own block below
        // with the comparison mirrored.
        if (StoreManager.LoadedLevel != "Level5")
        {
            for (int i = 0; i < opponentVehicles.Length; i++)
            {
                // Ahead means a higher lap, or the same lap and a higher checkpoint. For example,
                // player lap 1 checkpoint 6 against opponent lap 1 checkpoint 4 is ahead, and
                // player lap 2 checkpoint 0 against opponent lap 1 checkpoint 9 is ahead by lap.
                // Equal lap and equal checkpoint match neither branch, so nothing changes.
                if ((playerVehicle.GetComponent<PlayerScript>().playerCheckPoint > opponentVehicles[i].GetComponent<OpponentScript>().opponentCheckPoint && playerVehicle.GetComponent<PlayerScript>().playerLap == opponentVehicles[i].GetComponent<OpponentScript>().opponentLap) || playerVehicle.GetComponent<PlayerScript>().playerLap > opponentVehicles[i].GetComponent<OpponentScript>().opponentLap)
                {
                    // The flag makes this fire once per pass instead of once per frame while the
                    // player stays ahead.
                    if (opponentLogicBool[i] == false)
                    {
                        // The flags start false, matching the starting place of 5, so the first
                        // time the player gets ahead of a rival the place drops by one.
                        if (position > 1)
                        {
                            // Starting from 5, passing two opponents leaves position at 3 and
                            // overtakes at 2. At position 1 neither changes.
                            position--; overtakes++;
                        }
                        // Set even when position was already 1, so a later fall behind this
                        // opponent is paired with this pass.
                        opponentLogicBool[i] = true;
                    }

                }
                else if ((playerVehicle.GetComponent<PlayerScript>().playerCheckPoint < opponentVehicles[i].GetComponent<OpponentScript>().opponentCheckPoint && playerVehicle.GetComponent<PlayerScript>().playerLap == opponentVehicles[i].GetComponent<OpponentScript>().opponentLap) || playerVehicle.GetComponent<PlayerScript>().playerLap < opponentVehicles[i].GetComponent<OpponentScript>().opponentLap)
                {
                    // Only an opponent that was counted as passed can push the player back. An
                    // opponent who has been ahead since the start leaves position alone, which
                    // keeps it from going past 5.
                    if (opponentLogicBool[i] == true)
                    {
                        // Capped at totalOpponents + 1, which is 5. overtakes is not reduced here,
                        // so passing, being repassed and passing again the same opponent ends with
                        // position one better and overtakes at 2.
                        if (position < totalOpponents + 1) position++;
                        // Clearing the flag lets the next pass of this opponent count again.
                        opponentLogicBool[i] = false;
                    }
                }
            }
        }
        // A separate if instead of an else. The two level tests exclude each other, so exactly one
        // of the two loops runs each frame.
        if (StoreManager.LoadedLevel == "Level5")
        {
            for (int i = 0; i < opponentVehicles.Length; i++)
            {
                // For Level5 the test is mirrored: a lower checkpoint on the same lap, or a lower
                // lap, counts as ahead of the opponent and improves the place.
                if ((playerVehicle.GetComponent<PlayerScript>().playerCheckPoint < opponentVehicles[i].GetComponent<OpponentScript>().opponentCheckPoint && playerVehicle.GetComponent<PlayerScript>().playerLap == opponentVehicles[i].GetComponent<OpponentScript>().opponentLap) || playerVehicle.GetComponent<PlayerScript>().playerLap < opponentVehicles[i].GetComponent<OpponentScript>().opponentLap)
                {
                    if (opponentLogicBool[i] == false)
                    {
                        if (position > 1)
                        {
                            // Same step as the main loop: place up by one and an overtake counted,
                            // only while position is above 1.
                            position--; overtakes++;
                        }
                        // Marks this opponent as passed so the step happens once until the
                        // mirrored condition undoes it.
                        opponentLogicBool[i] = true;
                    }

                }
                else if ((playerVehicle.GetComponent<PlayerScript>().playerCheckPoint > opponentVehicles[i].GetComponent<OpponentScript>().opponentCheckPoint && playerVehicle.GetComponent<PlayerScript>().playerLap == opponentVehicles[i].GetComponent<OpponentScript>().opponentLap) || playerVehicle.GetComponent<PlayerScript>().playerLap > opponentVehicles[i].GetComponent<OpponentScript>().opponentLap)
                {
                    if (opponentLogicBool[i] == true)
                    {
                        // Loses a place only if this opponent had been counted as passed, capped
                        // at 5.
                        if (position < totalOpponents + 1) position++;
                        opponentLogicBool[i] = false;
                    }
                }
            }
        }

        // Runs every frame on every level. For example, position 3 with four opponents shows
        // "3/5".
        positionText.text = "" + position + "/" + (totalOpponents + 1);

    }
    /// <summary>
    /// Reads position and StoreManager.LoadedLevel as they are at the moment of the call and does
    /// not stop the per-frame tracking. Outcomes: first place clears every level; second clears
    /// Level1–Level6 and fails Level7–Level8; third clears Level1–Level4 and fails Level5–Level8;
    /// fourth clears Level1–Level2 and fails Level3–Level8; fifth fails every level. A level name
    /// outside Level1–Level8 matches no case, so nothing is shown or saved. Each call adds to the
    /// saved cash again.
    /// </summary>
    public void RaceEnd()
    {
        // position is always 1 to 5 given the limits in LateUpdate, so one of these five cases
        // runs.
        switch (position)
        {
            case 1:
                {
                    #region First Position
                    // For first place the payout and the unlock flag are in two separate switches
                    // on the level name; the later places do both in one block.
                    switch (StoreManager.LoadedLevel)
                    {
                        case "Level1":
                            {
                                {
                                    // The cleared screen comes first so that the reward texts can
                                    // be found. With levelClearedReward 500 and overtakes 3, the
                                    // texts read "500", "300" and "800", and the saved cash grows
                                    // by 800.
                                    UiManager.GetComponent<UIController>().LevelCleared();
                                    missionrewardtext = GameObject.Find("MissionRewardText");
                                    overtakecash = GameObject.Find("overtakesText");
                                    totalCash = GameObject.Find("totalCashText");
                                    // Adding "" turns the integer into its text form.
                                    missionrewardtext.GetComponent<Text>().text = levelClearedReward + "";
                                    overtakecash.GetComponent<Text>().text = overtakes * 100 + "";
                                    // The integer sum is worked out before + "" makes it text, so
                                    // 500 and 300 show as "800", not "500300".
                                    totalCash.GetComponent<Text>().text = levelClearedReward + (overtakes * 100) + "";
                                    // PlayerPrefs.GetInt returns 0 for a key that was never set,
                                    // so the first payout starts from 0. StoreManager shows and
                                    // spends this same key.
                                    PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + levelClearedReward + overtakes * 100);
                                }
                                break;
                            }
                        // Level2 to Level8 repeat the Level1 first-place payout line for line,
                        // with no change per level.
                        case "Level2":
                            {
                                {
                                    UiManager.GetComponent<UIController>().LevelCleared();
                                    missionrewardtext = GameObject.Find("MissionRewardText");
                                    overtakecash = GameObject.Find("overtakesText");
                                    totalCash = GameObject.Find("totalCashText");
                                    missionrewardtext.GetComponent<Text>().text = levelClearedReward + "";
                                    overtakecash.GetComponent<Text>().text = overtakes * 100 + "";
                                    totalCash.GetComponent<Text>().text = levelClearedReward + (overtakes * 100) + "";
                                    PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + levelClearedReward + overtakes * 100);
                                }
                                break;
                            }
                        case "Level3":
                            {
                                {
                                    UiManager.GetComponent<UIController>().LevelCleared();
                                    missionrewardtext = GameObject.Find("MissionRewardText");
                                    overtakecash = GameObject.Find("overtakesText");
                                    totalCash = GameObject.Find("totalCashText");
                                    missionrewardtext.GetComponent<Text>().text = levelClearedReward + "";
                                    overtakecash.GetComponent<Text>().text = overtakes * 100 + "";
                                    totalCash.GetComponent<Text>().text = levelClearedReward + (overtakes * 100) + "";
                                    PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + levelClearedReward + overtakes * 100);
                                }
                                break;
                            }
                        // Same payout as Level1, including the overtake cash of 100 per counted
                        // pass.
                        case "Level4":
                            {
                                {
                                    UiManager.GetComponent<UIController>().LevelCleared();
                                    missionrewardtext = GameObject.Find("MissionRewardText");
                                    overtakecash = GameObject.Find("overtakesText");
                                    totalCash = GameObject.Find("totalCashText");
                                    missionrewardtext.GetComponent<Text>().text = levelClearedReward + "";
                                    overtakecash.GetComponent<Text>().text = overtakes * 100 + "";
                                    totalCash.GetComponent<Text>().text = levelClearedReward + (overtakes * 100) + "";
                                    PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + levelClearedReward + overtakes * 100);
                                }
                                break;
                            }
                        case "Level5":
                            {
                                {
                                    UiManager.GetComponent<UIController>().LevelCleared();
                                    missionrewardtext = GameObject.Find("MissionRewardText");
                                    overtakecash = GameObject.Find("overtakesText");
                                    totalCash = GameObject.Find("totalCashText");
                                    missionrewardtext.GetComponent<Text>().text = levelClearedReward + "";
                                    overtakecash.GetComponent<Text>().text = overtakes * 100 + "";
                                    totalCash.GetComponent<Text>().text = levelClearedReward + (overtakes * 100) + "";
                                    PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + levelClearedReward + overtakes * 100);
                                }
                                break;
                            }
                        // Level6 first place: same cleared payout.
                        case "Level6":
                            {
                                {
                                    UiManager.GetComponent<UIController>().LevelCleared();
                                    missionrewardtext = GameObject.Find("MissionRewardText");
                                    overtakecash = GameObject.Find("overtakesText");
                                    totalCash = GameObject.Find("totalCashText");
                                    missionrewardtext.GetComponent<Text>().text = levelClearedReward + "";
                                    overtakecash.GetComponent<Text>().text = overtakes * 100 + "";
                                    totalCash.GetComponent<Text>().text = levelClearedReward + (overtakes * 100) + "";
                                    PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + levelClearedReward + overtakes * 100);
                                }
                                break;
                            }
                        case "Level7":
                            {
                                {
                                    UiManager.GetComponent<UIController>().LevelCleared();
                                    missionrewardtext = GameObject.Find("MissionRewardText");
                                    overtakecash = GameObject.Find("overtakesText");
                                    totalCash = GameObject.Find("totalCashText");
                                    missionrewardtext.GetComponent<Text>().text = levelClearedReward + "";
                                    overtakecash.GetComponent<Text>().text = overtakes * 100 + "";
                                    totalCash.GetComponent<Text>().text = levelClearedReward + (overtakes * 100) + "";
                                    PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + levelClearedReward + overtakes * 100);
                                }
                                break;
                            }
                        // Level8 first place: same cleared payout.
                        case "Level8":
                            {
                                {
                                    UiManager.GetComponent<UIController>().LevelCleared();
                                    missionrewardtext = GameObject.Find("MissionRewardText");
                                    overtakecash = GameObject.Find("overtakesText");
                                    totalCash = GameObject.Find("totalCashText");
                                    missionrewardtext.GetComponent<Text>().text = levelClearedReward + "";
                                    overtakecash.GetComponent<Text>().text = overtakes * 100 + "";
                                    totalCash.GetComponent<Text>().text = levelClearedReward + (overtakes * 100) + "";
                                    PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + levelClearedReward + overtakes * 100);
                                }
                                break;
                            }
                    }
                    // Saves the level's pass flag as 1. StoreManager.Start reads "L1" to "L7", and
                    // flag Ln makes LevelButtons[n] interactable and hides LevelLock[n-1]. So
                    // passing Level1 opens the second level button.
                    switch (StoreManager.LoadedLevel)
                    {
                        case "Level1":
                            {
                                {   
                                // Passing Level1 unlocks the button at index 1 in StoreManager.
                                PlayerPrefs.SetInt("L1",1);           
                            }
                                break;
                            }
                        case "Level2":
                            {
                                {
                                    PlayerPrefs.SetInt("L2", 1);
                                }
                                break;
                            }
                        case "Level3":
                            {
                                {
                                    PlayerPrefs.SetInt("L3", 1);
                                }
                                break;
                            }
                        case "Level4":
                            {
                                {
                                    PlayerPrefs.SetInt("L4", 1);
                                }
                                break;
                            }
                        case "Level5":
                            {
                                {
                                    // Passing Level5 unlocks the button at index 5 in
                                    // StoreManager.
                                    PlayerPrefs.SetInt("L5", 1);
                                }
                                break;
                            }
                        case "Level6":
                            {
                                {
                                    PlayerPrefs.SetInt("L6", 1);
                                }
                                break;
                            }
                        case "Level7":
                            {
                                {
                                    PlayerPrefs.SetInt("L7", 1);
                                }
                                break;
                            }
                        case "Level8":
                            {
                                {
                                    // Written like the others; StoreManager.Start checks only the
                                    // keys "L1" to "L7".
                                    PlayerPrefs.SetInt("L8", 1);
                                }
                                break;
                            }
                       
                    }

                    break;
                    #endregion
                }
            // Second place clears Level1 to Level6, with the unlock flag set in the same block as
            // the payout, and fails Level7 and Level8.
            case 2:
                {
                    #region Second position
                    switch (StoreManager.LoadedLevel)
                    {
                        case "Level1":
                            {
                                {
                                    // Cleared payout identical to first place, followed by the
                                    // Level1 unlock flag.
                                    UiManager.GetComponent<UIController>().LevelCleared();
                                    missionrewardtext = GameObject.Find("MissionRewardText");
                                    overtakecash = GameObject.Find("overtakesText");
                                    totalCash = GameObject.Find("totalCashText");
                                    missionrewardtext.GetComponent<Text>().text = levelClearedReward + "";
                                    overtakecash.GetComponent<Text>().text = overtakes * 100 + "";
                                    totalCash.GetComponent<Text>().text = levelClearedReward + (overtakes * 100) + "";
                                    PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + levelClearedReward + overtakes * 100);
                                    // Same flag that first place sets, so Level1 unlocks whether
                                    // the player finishes first or second.
                                    PlayerPrefs.SetInt("L1", 1);
                            }
                                break;
                            }
                        case "Level2":
                            {
                                {
                                    // Level2 to Level6 follow the same pattern: full payout, then
                                    // the matching "L" flag.
                                    UiManager.GetComponent<UIController>().LevelCleared();
                                    missionrewardtext = GameObject.Find("MissionRewardText");
                                    overtakecash = GameObject.Find("overtakesText");
                                    totalCash = GameObject.Find("totalCashText");
                                    missionrewardtext.GetComponent<Text>().text = levelClearedReward + "";
                                    overtakecash.GetComponent<Text>().text = overtakes * 100 + "";
                                    totalCash.GetComponent<Text>().text = levelClearedReward + (overtakes * 100) + "";
                                    PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + levelClearedReward + overtakes * 100);
                                    PlayerPrefs.SetInt("L2", 1);
                                }
                                break;
                            }
                        case "Level3":
                            {
                                {
                                    UiManager.GetComponent<UIController>().LevelCleared();
                                    missionrewardtext = GameObject.Find("MissionRewardText");
                                    overtakecash = GameObject.Find("overtakesText");
                                    totalCash = GameObject.Find("totalCashText");
                                    missionrewardtext.GetComponent<Text>().text = levelClearedReward + "";
                                    overtakecash.GetComponent<Text>().text = overtakes * 100 + "";
                                    totalCash.GetComponent<Text>().text = levelClearedReward + (overtakes * 100) + "";
                                    PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + levelClearedReward + overtakes * 100);
                                    PlayerPrefs.SetInt("L3", 1);
                                }
                                break;
                            }
                        case "Level4":
                            {
                                {
                                    UiManager.GetComponent<UIController>().LevelCleared();
                                    missionrewardtext = GameObject.Find("MissionRewardText");
                                    overtakecash = GameObject.Find("overtakesText");
                                    totalCash = GameObject.Find("totalCashText");
                                    missionrewardtext.GetComponent<Text>().text = levelClearedReward + "";
                                    overtakecash.GetComponent<Text>().text = overtakes * 100 + "";
                                    totalCash.GetComponent<Text>().text = levelClearedReward + (overtakes * 100) + "";
                                    PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + levelClearedReward + overtakes * 100);
                                    PlayerPrefs.SetInt("L4", 1);
                                }
                                break;
                            }
                        case "Level5":
                            {
                                {
                                    UiManager.GetComponent<UIController>().LevelCleared();
                                    missionrewardtext = GameObject.Find("MissionRewardText");
                                    overtakecash = GameObject.Find("overtakesText");
                                    totalCash = GameObject.Find("totalCashText");
                                    missionrewardtext.GetComponent<Text>().text = levelClearedReward + "";
                                    overtakecash.GetComponent<Text>().text = overtakes * 100 + "";
                                    totalCash.GetComponent<Text>().text = levelClearedReward + (overtakes * 100) + "";
                                    PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + levelClearedReward + overtakes * 100);
                                    PlayerPrefs.SetInt("L5", 1);
                                }
                                break;
                            }
                        case "Level6":
                            {
                                {
                                    // Level6 is the last level cleared by a second-place finish.
                                    UiManager.GetComponent<UIController>().LevelCleared();
                                    missionrewardtext = GameObject.Find("MissionRewardText");
                                    overtakecash = GameObject.Find("overtakesText");
                                    totalCash = GameObject.Find("totalCashText");
                                    missionrewardtext.GetComponent<Text>().text = levelClearedReward + "";
                                    overtakecash.GetComponent<Text>().text = overtakes * 100 + "";
                                    totalCash.GetComponent<Text>().text = levelClearedReward + (overtakes * 100) + "";
                                    PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + levelClearedReward + overtakes * 100);
                                    PlayerPrefs.SetInt("L6", 1);
                                }
                                break;
                            }
                        case "Level7":
                            {
                                // Failed result: the mission reward shows 0, only overtake cash is
                                // paid, and no "L" flag is written, so the next level stays
                                // locked. With overtakes 2 the texts read "0", "200" and "200",
                                // and the saved cash grows by 200.
                                UiManager.GetComponent<UIController>().Levelfailed();
                                missionrewardtext = GameObject.Find("MissionRewardText");
                                overtakecash = GameObject.Find("overtakesText");
                                totalCash = GameObject.Find("totalCashText");
                                // 0 + "" produces the text "0".
                                missionrewardtext.GetComponent<Text>().text = 0 + "";
                                overtakecash.GetComponent<Text>().text = overtakes * 100 + "";
                                // The parentheses make the integer sum, 0 + 200, before the text
                                // conversion.
                                totalCash.GetComponent<Text>().text = 0 + (overtakes * 100) + "";
                                // Even a failed race keeps the overtake cash.
                                PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + overtakes * 100);
                                break;
                            }
                        case "Level8":
                            {
                                // Level8 in second place fails the same way as Level7.
                                UiManager.GetComponent<UIController>().Levelfailed();
                                missionrewardtext = GameObject.Find("MissionRewardText");
                                overtakecash = GameObject.Find("overtakesText");
                                totalCash = GameObject.Find("totalCashText");
                                missionrewardtext.GetComponent<Text>().text = 0 + "";
                                overtakecash.GetComponent<Text>().text = overtakes * 100 + "";
                                totalCash.GetComponent<Text>().text = 0 + (overtakes * 100) + "";
                                PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + overtakes * 100);
                                break;
                            }
                    }
                    break;
                    #endregion
                }
            // Third place fails Level5 to Level8 and clears Level1 to Level4. The cases are listed
            // failures first, but a string switch matches by value, so their order has no effect.
            case 3:
                {

                    #region Third position
                    switch (StoreManager.LoadedLevel)
                    {
                        case "Level5":
                            {
                                {
                                    // Failed payout: overtake cash only and no unlock flag.
                                    UiManager.GetComponent<UIController>().Levelfailed();
                                    missionrewardtext = GameObject.Find("MissionRewardText");
                                    overtakecash = GameObject.Find("overtakesText");
                                    totalCash = GameObject.Find("totalCashText");
                                    missionrewardtext.GetComponent<Text>().text = 0 + "";
                                    overtakecash.GetComponent<Text>().text = overtakes * 100 + "";
                                    totalCash.GetComponent<Text>().text = 0 + (overtakes * 100) + "";

                                    PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + overtakes * 100);
                                }
                                break;
                            }
                        case "Level6":
                            {
                                // Level6 in third place fails, although second place clears it.
                                UiManager.GetComponent<UIController>().Levelfailed();
                                missionrewardtext = GameObject.Find("MissionRewardText");
                                overtakecash = GameObject.Find("overtakesText");
                                totalCash = GameObject.Find("totalCashText");
                                missionrewardtext.GetComponent<Text>().text = 0 + "";
                                overtakecash.GetComponent<Text>().text = overtakes * 100 + "";
                                totalCash.GetComponent<Text>().text = 0 + (overtakes * 100) + "";

                                PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + overtakes * 100);
                                break;
                            }
                        case "Level7":
                            {
                                UiManager.GetComponent<UIController>().Levelfailed();
                                missionrewardtext = GameObject.Find("MissionRewardText");
                                overtakecash = GameObject.Find("overtakesText");
                                totalCash = GameObject.Find("totalCashText");
                                missionrewardtext.GetComponent<Text>().text = 0 + "";
                                overtakecash.GetComponent<Text>().text = overtakes * 100 + "";
                                totalCash.GetComponent<Text>().text = 0 + (overtakes * 100) + "";
                                PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + overtakes * 100);
                                break;
                            }
                        case "Level8":
                            {
                                // Level8 in third place fails and pays only overtakes.
                                UiManager.GetComponent<UIController>().Levelfailed();
                                missionrewardtext = GameObject.Find("MissionRewardText");
                                overtakecash = GameObject.Find("overtakesText");
                                totalCash = GameObject.Find("totalCashText");
                                missionrewardtext.GetComponent<Text>().text = 0 + "";
                                overtakecash.GetComponent<Text>().text = overtakes * 100 + "";
                                totalCash.GetComponent<Text>().text = 0 + (overtakes * 100) + "";

                                PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + overtakes * 100);
                                break;
                            }
                        case "Level1":
                            {
                                // Third place still clears Level1, with the full reward and the
                                // "L1" flag.
                                UiManager.GetComponent<UIController>().LevelCleared();
                                missionrewardtext = GameObject.Find("MissionRewardText");
                                overtakecash = GameObject.Find("overtakesText");
                                totalCash = GameObject.Find("totalCashText");
                                missionrewardtext.GetComponent<Text>().text = levelClearedReward + "";
                                overtakecash.GetComponent<Text>().text = overtakes * 100 + "";
                                totalCash.GetComponent<Text>().text = levelClearedReward + (overtakes * 100) + "";
                                PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + levelClearedReward + overtakes * 100);
                                // Unlocks the next level even from third place.
                                PlayerPrefs.SetInt("L1",1);
                                break;
                            }
                        case "Level2":
                            {
                                UiManager.GetComponent<UIController>().LevelCleared();
                                missionrewardtext = GameObject.Find("MissionRewardText");
                                overtakecash = GameObject.Find("overtakesText");
                                totalCash = GameObject.Find("totalCashText");
                                missionrewardtext.GetComponent<Text>().text = levelClearedReward + "";
                                overtakecash.GetComponent<Text>().text = overtakes * 100 + "";
                                totalCash.GetComponent<Text>().text = levelClearedReward + (overtakes * 100) + "";
                                PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + levelClearedReward + overtakes * 100);
                                PlayerPrefs.SetInt("L2", 1);
                                break;
                            }
                        case "Level3":
                            {
                                // Level3 clears from third place with its "L3" flag.
                                UiManager.GetComponent<UIController>().LevelCleared();
                                missionrewardtext = GameObject.Find("MissionRewardText");
                                overtakecash = GameObject.Find("overtakesText");
                                totalCash = GameObject.Find("totalCashText");
                                missionrewardtext.GetComponent<Text>().text = levelClearedReward + "";
                                overtakecash.GetComponent<Text>().text = overtakes * 100 + "";
                                totalCash.GetComponent<Text>().text = levelClearedReward + (overtakes * 100) + "";
                                PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + levelClearedReward + overtakes * 100);
                                PlayerPrefs.SetInt("L3", 1);
                                break;
                            }
                        case "Level4":
                            {
                                // Level4 is the last level a third-place finish clears.
                                UiManager.GetComponent<UIController>().LevelCleared();
                                missionrewardtext = GameObject.Find("MissionRewardText");
                                overtakecash = GameObject.Find("overtakesText");
                                totalCash = GameObject.Find("totalCashText");
                                missionrewardtext.GetComponent<Text>().text = levelClearedReward + "";
                                overtakecash.GetComponent<Text>().text = overtakes * 100 + "";
                                totalCash.GetComponent<Text>().text = levelClearedReward + (overtakes * 100) + "";
                                PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + levelClearedReward + overtakes * 100);
                                PlayerPrefs.SetInt("L4", 1);
                                break;
                            }
                    }
                    break;
                    #endregion
                }
            // Fourth place clears only Level1 and Level2; every other level fails.
            case 4:
                {
                    #region Fourth position
                    switch (StoreManager.LoadedLevel)
                    {
                        case "Level1":
                            {
                                {

                                    // Full cleared payout and the "L1" flag, the same as in the
                                    // better places.
                                    UiManager.GetComponent<UIController>().LevelCleared();
                                    missionrewardtext = GameObject.Find("MissionRewardText");
                                    overtakecash = GameObject.Find("overtakesText");
                                    totalCash = GameObject.Find("totalCashText");
                                    missionrewardtext.GetComponent<Text>().text = levelClearedReward + "";
                                    overtakecash.GetComponent<Text>().text = overtakes * 100 + "";
                                    totalCash.GetComponent<Text>().text = levelClearedReward + (overtakes * 100) + "";
                                    PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + levelClearedReward + overtakes * 100);
                                    PlayerPrefs.SetInt("L1", 1);
                                }
                                break;
                            }
                        case "Level2":
                            {
                                {

                                    // Level2 clears from fourth place with its "L2" flag.
                                    UiManager.GetComponent<UIController>().LevelCleared();
                                    missionrewardtext = GameObject.Find("MissionRewardText");
                                    overtakecash = GameObject.Find("overtakesText");
                                    totalCash = GameObject.Find("totalCashText");
                                    missionrewardtext.GetComponent<Text>().text = levelClearedReward + "";
                                    overtakecash.GetComponent<Text>().text = overtakes * 100 + "";
                                    totalCash.GetComponent<Text>().text = levelClearedReward + (overtakes * 100) + "";
                                    PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + levelClearedReward + overtakes * 100);
                                    PlayerPrefs.SetInt("L2", 1);
                                }
                                break;
                            }
                        case "Level3":
                            {
                                // From Level3 on, fourth place fails: no mission reward and no
                                // unlock.
                                UiManager.GetComponent<UIController>().Levelfailed();
                                missionrewardtext = GameObject.Find("MissionRewardText");
                                overtakecash = GameObject.Find("overtakesText");
                                totalCash = GameObject.Find("totalCashText");
                                missionrewardtext.GetComponent<Text>().text = 0 + "";
                                overtakecash.GetComponent<Text>().text = overtakes * 100 + "";
                                totalCash.GetComponent<Text>().text = 0 + (overtakes * 100) + "";
                                PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + overtakes * 100);
                                break;
                            }
                        case "Level4":
                            {
                                UiManager.GetComponent<UIController>().Levelfailed();
                                missionrewardtext = GameObject.Find("MissionRewardText");
                                overtakecash = GameObject.Find("overtakesText");
                                totalCash = GameObject.Find("totalCashText");
                                missionrewardtext.GetComponent<Text>().text = 0 + "";
                                overtakecash.GetComponent<Text>().text = overtakes * 100 + "";
                                totalCash.GetComponent<Text>().text = 0 + (overtakes * 100) + "";
                                PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + overtakes * 100);
                                break;
                            }
                        // Level5 fourth place: overtake cash only.
                        case "Level5":
                            {
                                UiManager.GetComponent<UIController>().Levelfailed();
                                missionrewardtext = GameObject.Find("MissionRewardText");
                                overtakecash = GameObject.Find("overtakesText");
                                totalCash = GameObject.Find("totalCashText");
                                missionrewardtext.GetComponent<Text>().text = 0 + "";
                                overtakecash.GetComponent<Text>().text = overtakes * 100 + "";
                                totalCash.GetComponent<Text>().text = 0 + (overtakes * 100) + "";

                                PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + overtakes * 100);
                                break;
                            }
                        case "Level6":
                            {
                                UiManager.GetComponent<UIController>().Levelfailed();
                                missionrewardtext = GameObject.Find("MissionRewardText");
                                overtakecash = GameObject.Find("overtakesText");
                                totalCash = GameObject.Find("totalCashText");
                                missionrewardtext.GetComponent<Text>().text = 0 + "";
                                overtakecash.GetComponent<Text>().text = overtakes * 100 + "";
                                totalCash.GetComponent<Text>().text = 0 + (overtakes * 100) + "";

                                PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + overtakes * 100);
                                break;
                            }
                        case "Level7":
                            {
                                UiManager.GetComponent<UIController>().Levelfailed();
                                missionrewardtext = GameObject.Find("MissionRewardText");
                                overtakecash = GameObject.Find("overtakesText");
                                totalCash = GameObject.Find("totalCashText");
                                missionrewardtext.GetComponent<Text>().text = 0 + "";
                                overtakecash.GetComponent<Text>().text = overtakes * 100 + "";
                                totalCash.GetComponent<Text>().text = 0 + (overtakes * 100) + "";
                                PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + overtakes * 100);
                                break;
                            }
                        case "Level8":
                            {
                                // Level8 fourth place: overtake cash only.
                                UiManager.GetComponent<UIController>().Levelfailed();
                                missionrewardtext = GameObject.Find("MissionRewardText");
                                overtakecash = GameObject.Find("overtakesText");
                                totalCash = GameObject.Find("totalCashText");
                                missionrewardtext.GetComponent<Text>().text = 0 + "";
                                overtakecash.GetComponent<Text>().text = overtakes * 100 + "";
                                totalCash.GetComponent<Text>().text = 0 + (overtakes * 100) + "";
                                PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + overtakes * 100);
                                break;
                            }
                    }
                    break;
                    #endregion
                }
            // Last place fails on every level. The overtake cash is still paid, because overtakes
            // counts passes even if the player was repassed later.
            case 5:
                {
                    #region last position
                    switch (StoreManager.LoadedLevel)
                    {
                        case "Level1":
                            {
                                // Level1 in last place: failed screen, mission reward 0, overtake
                                // cash only.
                                UiManager.GetComponent<UIController>().Levelfailed();
                                missionrewardtext = GameObject.Find("MissionRewardText");
                                overtakecash = GameObject.Find("overtakesText");
                                totalCash = GameObject.Find("totalCashText");
                                missionrewardtext.GetComponent<Text>().text = 0 + "";
                                overtakecash.GetComponent<Text>().text = overtakes * 100 + "";
                                totalCash.GetComponent<Text>().text = 0 + (overtakes * 100) + "";

                                PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + overtakes * 100);
                                break;
                            }
                        case "Level2":
                            {
                                UiManager.GetComponent<UIController>().Levelfailed();
                                missionrewardtext = GameObject.Find("MissionRewardText");
                                overtakecash = GameObject.Find("overtakesText");
                                totalCash = GameObject.Find("totalCashText");
                                missionrewardtext.GetComponent<Text>().text = 0 + "";
                                overtakecash.GetComponent<Text>().text = overtakes * 100 + "";
                                totalCash.GetComponent<Text>().text = 0 + (overtakes * 100) + "";

                                PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + overtakes * 100);
                                break;
                            }
                        case "Level3":
                            {
                                UiManager.GetComponent<UIController>().Levelfailed();
                                missionrewardtext = GameObject.Find("MissionRewardText");
                                overtakecash = GameObject.Find("overtakesText");
                                totalCash = GameObject.Find("totalCashText");
                                missionrewardtext.GetComponent<Text>().text = 0 + "";
                                overtakecash.GetComponent<Text>().text = overtakes * 100 + "";
                                totalCash.GetComponent<Text>().text = 0 + (overtakes * 100) + "";

                                PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + overtakes * 100);
                                break;
                            }
                        case "Level4":
                            {
                                UiManager.GetComponent<UIController>().Levelfailed();
                                missionrewardtext = GameObject.Find("MissionRewardText");
                                overtakecash = GameObject.Find("overtakesText");
                                totalCash = GameObject.Find("totalCashText");
                                missionrewardtext.GetComponent<Text>().text = 0 + "";
                                overtakecash.GetComponent<Text>().text = overtakes * 100 + "";
                                totalCash.GetComponent<Text>().text = 0 + (overtakes * 100) + "";

                                PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + overtakes * 100);
                                break;
                            }
                        case "Level5":
                            {
                                // Level5 in last place fails like the others.
                                UiManager.GetComponent<UIController>().Levelfailed();
                                missionrewardtext = GameObject.Find("MissionRewardText");
                                overtakecash = GameObject.Find("overtakesText");
                                totalCash = GameObject.Find("totalCashText");
                                missionrewardtext.GetComponent<Text>().text = 0 + "";
                                overtakecash.GetComponent<Text>().text = overtakes * 100 + "";
                                totalCash.GetComponent<Text>().text = 0 + (overtakes * 100) + "";

                                PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + overtakes * 100);
                                break;
                            }
                        case "Level6":
                            {
                                UiManager.GetComponent<UIController>().Levelfailed();
                                missionrewardtext = GameObject.Find("MissionRewardText");
                                overtakecash = GameObject.Find("overtakesText");
                                totalCash = GameObject.Find("totalCashText");
                                missionrewardtext.GetComponent<Text>().text = 0 + "";
                                overtakecash.GetComponent<Text>().text = overtakes * 100 + "";
                                totalCash.GetComponent<Text>().text = 0 + (overtakes * 100) + "";

                                PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + overtakes * 100);
                                break;
                            }
                        case "Level7":
                            {
                                UiManager.GetComponent<UIController>().Levelfailed();
                                missionrewardtext = GameObject.Find("MissionRewardText");
                                overtakecash = GameObject.Find("overtakesText");
                                totalCash = GameObject.Find("totalCashText");
                                missionrewardtext.GetComponent<Text>().text = 0 + "";
                                overtakecash.GetComponent<Text>().text = overtakes * 100 + "";
                                totalCash.GetComponent<Text>().text = 0 + (overtakes * 100) + "";

                                PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + overtakes * 100);
                                break;
                            }
                        case "Level8":
                            {
                                // Level8 in last place: overtake cash only, no flag.
                                UiManager.GetComponent<UIController>().Levelfailed();
                                missionrewardtext = GameObject.Find("MissionRewardText");
                                overtakecash = GameObject.Find("overtakesText");
                                totalCash = GameObject.Find("totalCashText");
                                missionrewardtext.GetComponent<Text>().text = 0 + "";
                                overtakecash.GetComponent<Text>().text = overtakes * 100 + "";
                                totalCash.GetComponent<Text>().text = 0 + (overtakes * 100) + "";

                                PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + overtakes * 100);
                                break;
                            }
                    }
                    break;
                    #endregion
                }
        }



    }
    /// <summary>
    /// Called only through Invoke by name from Start, on Level1 and Level2. It just shows the
    /// finish image.
    /// </summary>
    void finishLine()
    {
        finishImage.SetActive(true);

    }
   
}
