/*
 * Shows Unity Ads videos and gives out the reward picked by the button that started the ad. A
 * button first calls buttonIndexShow, which saves its index under btnindex in PlayerPrefs. After a
 * finished rewarded video, HandleShowResult reads that key and grants coins, restarts the level,
 * advances, doubles a reward or runs a level-select action. Awake keeps one static instance and
 * destroys later copies.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsExample : MonoBehaviour {
    private int totalCash;
    public static bool iscontinueads;
    public int buttonIndex;
    public GameObject levelFailedObj;
    public GameObject controllObj;
    /// <summary>
    /// Set by the first instance to wake; later instances destroy themselves in Awake.
    /// </summary>
    public static UnityAdsExample _InstanceUnityAds;

    public LevelSelect levelselectObj;

	void Awake ()
	{
		if (_InstanceUnityAds) 
		{
			DestroyImmediate(gameObject);
		}
		else 
		{
			_InstanceUnityAds=this;
		}
	} 
	
	

	void Start () {
      
        

    }


    public void ShowRewardedAd()
    {
		// When no rewarded video is ready, nothing is shown and no reward follows.
		if (Advertisement.IsReady("rewardedVideo"))
		{
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show("rewardedVideo", options);
		}
    }


	public void buttonIndexShow(int index)
	{
		buttonIndex = index;
		// The reward code reads this saved value, not the buttonIndex field.
		PlayerPrefs.SetInt ("btnindex", index);
	}
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
				// Index map: 0 adds 200 coins, 1 restarts the failed level, 2 goes to the next
				// level, 3 doubles the level reward, 4 runs the level-select Yes action; any other
				// value grants nothing.
				if (PlayerPrefs.GetInt ("btnindex") == 0) {
					// Coin addition
					PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + 200);
				} else if (PlayerPrefs.GetInt ("btnindex") == 1) {
			
					// Try again - Level Restart
					levelFailedObj.SetActive (false);
					// The car is switched off while pause, time scale, reverse gear and the level
					// flags are cleared, then switched back on.
					LevelManager.StaticInstance.playerCar.gameObject.SetActive (false);
					AudioListener.pause = false;
					Time.timeScale = 1f;
					controllObj.SetActive (true);
			ReverseGearSR.isReverseGear = false;
					LevelManager.StaticInstance.isLevelComplete = false;
					LevelManager.StaticInstance.isLevelFailed = false;
					LevelManager.StaticInstance.isPauseMenu = false;

					LevelManager.StaticInstance.playerCar.gameObject.SetActive (true);

					RCCCameraOrbit.isCameramoving = false;

					// Clears pedal state so input held when the level failed doesn't carry into
					// the restart.
					LevelManager.StaticInstance.PlayerSrObj.gasPedalUI.pressing = false;
					LevelManager.StaticInstance.PlayerSrObj.brakePedalUI.pressing = false;
					LevelManager.StaticInstance.PlayerSrObj.gasPedalUI.input=0;
					LevelManager.StaticInstance.PlayerSrObj.brakePedalUI.input=0;
				ReverseGearSR.isReverseGear = false;
					// 1 turns steering-wheel control on and 2 turns it off; any other value leaves
					// it as it was.
					if (PlayerPrefs.GetInt ("controll") == 1) {
						LevelManager.StaticInstance.PlayerSrObj.steeringWheelControl = true;
					} else if (PlayerPrefs.GetInt ("controll") == 2) {
						LevelManager.StaticInstance.PlayerSrObj.steeringWheelControl = false;
					}
				}

				// Next Level
				else if (PlayerPrefs.GetInt ("btnindex") == 2) {
					// Unlocks the next level only when the level played is the highest unlocked:
					// LevelID 4 with LevelNum 5 raises LevelNum to 6, while replaying an earlier
					// level leaves it unchanged.
					if(PlayerPrefs.GetInt("LevelID")+1==PlayerPrefs.GetInt("LevelNum"))
					{
					PlayerPrefs.SetInt ("LevelNum", PlayerPrefs.GetInt ("LevelNum") + 1);
					}
					LevelManager.StaticInstance.NextLev ();
				} 




				else if (PlayerPrefs.GetInt ("btnindex") == 3) {
					LevelManager.StaticInstance.DoubleReward ();
				} else if (PlayerPrefs.GetInt ("btnindex") == 4) {

                    if (levelselectObj == null)
                    {
                        // Looked up only when the Inspector reference is empty; if none is found,
                        // index 4 does nothing.
                        levelselectObj = FindObjectOfType<LevelSelect>();
                    }
                    if (levelselectObj != null)
                    {
                        levelselectObj.EarnFreeMenuObj.SetActive(false);
                        levelselectObj.Yes();

                    }
				}

                break;
            // Skipped or failed ads give no reward.
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }


   public void SkipableVideoAds()
    {
        // Shows the default placement only while NoAds is below 1.
        if (PlayerPrefs.GetInt("NoAds") < 1 && Advertisement.IsReady())
        { 
            Advertisement.Show();
        }
    }


   public void ContinueLevel(bool isContinueBtn)
    {
        iscontinueads = isContinueBtn;
    }



  public void FreeCashMenu()
    {
        // Players with NoAds set to 1 get no free-cash video.
        if (PlayerPrefs.GetInt("NoAds") == 1)
        {
            return;
        }
        ShowRewardedAd ();
    }
    #region IRONSOURCE RELATED

    /// <summary>
    /// Applies the same btnindex rewards as the Finished case but shows no ad and checks no result,
    /// so the caller decides when a reward is earned.
    /// </summary>
    public void RewardForIronsource()
    {
        if (PlayerPrefs.GetInt ("btnindex") == 0) {
            // Coin addition
            PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + 200);
        } else if (PlayerPrefs.GetInt ("btnindex") == 1) {

            // Try again - Level Restart
            levelFailedObj.SetActive (false);
			LevelManager.StaticInstance.playerCar.gameObject.SetActive (false);
            AudioListener.pause = false;
            Time.timeScale = 1f;
            controllObj.SetActive (true);
			ReverseGearSR.isReverseGear = false;
            LevelManager.StaticInstance.isLevelComplete = false;
            LevelManager.StaticInstance.isLevelFailed = false;
            LevelManager.StaticInstance.isPauseMenu = false;

			LevelManager.StaticInstance.playerCar.gameObject.SetActive (true);

            RCCCameraOrbit.isCameramoving = false;

            LevelManager.StaticInstance.PlayerSrObj.gasPedalUI.pressing = false;
            LevelManager.StaticInstance.PlayerSrObj.brakePedalUI.pressing = false;
            LevelManager.StaticInstance.PlayerSrObj.gasPedalUI.input=0;
            LevelManager.StaticInstance.PlayerSrObj.brakePedalUI.input=0;
			ReverseGearSR.isReverseGear = false;
            if (PlayerPrefs.GetInt ("controll") == 1) {
                LevelManager.StaticInstance.PlayerSrObj.steeringWheelControl = true;
            } else if (PlayerPrefs.GetInt ("controll") == 2) {
                LevelManager.StaticInstance.PlayerSrObj.steeringWheelControl = false;
            }
        }

        // Next Level
        else if (PlayerPrefs.GetInt ("btnindex") == 2) {
            if(PlayerPrefs.GetInt("LevelID")+1==PlayerPrefs.GetInt("LevelNum"))
            {
                PlayerPrefs.SetInt ("LevelNum", PlayerPrefs.GetInt ("LevelNum") + 1);
            }
            LevelManager.StaticInstance.NextLev ();
        } else if (PlayerPrefs.GetInt ("btnindex") == 3) {
            LevelManager.StaticInstance.DoubleReward ();
        

        

        } else if (PlayerPrefs.GetInt ("btnindex") == 4) {

            if (levelselectObj == null)
            {
                levelselectObj = FindObjectOfType<LevelSelect>();
            }
            if (levelselectObj != null)
            {
                levelselectObj.EarnFreeMenuObj.SetActive(false);
                levelselectObj.Yes();

            }
        }
    }

    #endregion
}
