/*
 * Checks the game's ad scripts against the Chartboost and Unity Ads stubs. The first tests check
 * that chart_Ads keeps a single instance and that the Chartboost scripts show only cached
 * interstitials. The later tests check that each reward button index pays its reward, both through
 * a rewarded video and without one. Level builds the level scene. RewardsByButton runs the shared
 * checks and takes the reward path as a delegate, so two facts run the same checks. Results are
 * read from PlayerPrefs, object activity, static flags and the captured log.
 */
using System;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdsTests : SceneTest
{
	[Fact]
	public void ChartAdsKeepsOneInstance()
	{
		var first = Make<chart_Ads>("Chartboost");
		// A second chart_Ads is expected to leave the first as the instance and its own GameObject
		// destroyed, which Object's implicit bool reports as false.
		var second = Make<chart_Ads>("Chartboost");
		Assert.Same(first, chart_Ads.chart_AdsInstance);
		Assert.True(first.gameObject);
		Assert.False(second.gameObject);
	}

	[Fact]
	public void ChartAdsShowsACachedInterstitialUnlessNoAds()
	{
		var ads = Make<chart_Ads>("Chartboost");
		ads.gameObject.SendMessage("Start");
		PlayerPrefs.SetInt("NoAds", 1);
		ads.ShowAds();
		// With NoAds at 1, ShowAds is expected to show nothing, so nothing is logged.
		Assert.Equal("", TakeLog());

		PlayerPrefs.SetInt("NoAds", 0);
		ads.ShowAds();
		Assert.Contains("interstitial shown", TakeLog());
		// The stub's showInterstitial removes the cached entry, so a cached interstitial here
		// means ShowAds cached a new one after showing.
		Assert.True(Chartboost.hasInterstitial(CBLocation.Default));
	}

	[Fact]
	public void ChatboostAdsShowsOnlyACachedInterstitialAndLoadsLevels()
	{
		var ads = Make<ChatboostAds>("ChartboostAds");
		ads.gameObject.SendMessage("Start");
		ads.showAds();
		Assert.Contains("interstitial shown", TakeLog());
		Assert.True(Chartboost.hasInterstitial(CBLocation.Default));

		// With nothing cached, showAds is expected to show nothing but still leave an interstitial
		// cached.
		Chartboost.cached.Clear();
		ads.showAds();
		Assert.Equal("", TakeLog());
		Assert.True(Chartboost.hasInterstitial(CBLocation.Default));

		ads.LoadNextLev();
		Assert.Equal(1, Application.loadedLevel);
		ads.LoadPrevLev();
		Assert.Equal(0, Application.loadedLevel);
	}

	// The scene of a level: the ads, the level manager with the player's car, and the level select.
	static UnityAdsExample Level()
	{
		var ads = Make<UnityAdsExample>("Ads");
		ads.levelFailedObj = new GameObject("LevelFailed");
		ads.controllObj = Inactive("Controls");
		var car = Make<RCCCarController>("PlayerCar");
		car.gasPedalUI = Make<RCCUIController>("GasPedal");
		car.brakePedalUI = Make<RCCUIController>("BrakePedal");
		var level = Make<LevelManager>("LevelManager");
		level.playerCar = car.gameObject;
		level.PlayerSrObj = car;
		level.levelReward = 500;
		Make<LevelSelect>("LevelSelect").EarnFreeMenuObj = new GameObject("EarnFreeMenu");
		// Only the ads object gets Start. The others got only Awake from AddComponent, which is
		// enough to set LevelManager.StaticInstance for RewardsByButton.
		ads.gameObject.SendMessage("Start");
		return ads;
	}

	void RewardsByButton(Action<UnityAdsExample> reward)
	{
		var ads = Level();
		var level = LevelManager.StaticInstance;
		var car = level.PlayerSrObj;

		// PlayerPrefs start cleared, so button index 0 is expected to bring Coins from 0 to 200.
		ads.buttonIndexShow(0);
		reward(ads);
		Assert.Equal(200, PlayerPrefs.GetInt("Coins"));

		// Every flag, pedal input, the time scale and the controll pref are first set away from
		// the expected values, so the asserts after reward(ads) pass only if button 1's reward
		// resets each of them.
		level.isLevelComplete = level.isLevelFailed = level.isPauseMenu = true;
		ReverseGearSR.isReverseGear = RCCCameraOrbit.isCameramoving = AudioListener.pause = true;
		car.gasPedalUI.pressing = car.brakePedalUI.pressing = true;
		car.gasPedalUI.input = car.brakePedalUI.input = 1;
		Time.timeScale = 0;
		PlayerPrefs.SetInt("controll", 1);
		ads.buttonIndexShow(1);
		reward(ads);
		Assert.False(ads.levelFailedObj.activeSelf);
		Assert.True(ads.controllObj.activeSelf && car.gameObject.activeSelf && car.steeringWheelControl);
		Assert.False(level.isLevelComplete || level.isLevelFailed || level.isPauseMenu || ReverseGearSR.isReverseGear
			|| RCCCameraOrbit.isCameramoving || AudioListener.pause || car.gasPedalUI.pressing || car.brakePedalUI.pressing);
		Assert.Equal(new[] { 0f, 0f, 1f }, new[] { car.gasPedalUI.input, car.brakePedalUI.input, Time.timeScale });
		// With controll at 2 instead of 1, the same reward is expected to leave
		// steeringWheelControl off.
		PlayerPrefs.SetInt("controll", 2);
		reward(ads);
		Assert.False(car.steeringWheelControl);

		// Button 2 is expected to take LevelNum from 3 to 4 and LevelID from 2 to 3, and to reload
		// level 5, the loadedLevel set here.
		PlayerPrefs.SetInt("LevelNum", 3);
		PlayerPrefs.SetInt("LevelID", 2);
		Application.loadedLevel = 5;
		TakeLog();
		ads.buttonIndexShow(2);
		reward(ads);
		Assert.Equal(new[] { 4, 3 }, Prefs("LevelNum", "LevelID"));
		Assert.Contains("LoadLevel: 5", TakeLog());
		// From LevelID 0 the reward gives LevelID 1, while LevelNum stays at 4.
		PlayerPrefs.SetInt("LevelID", 0);
		reward(ads);
		Assert.Equal(new[] { 4, 1 }, Prefs("LevelNum", "LevelID"));

		ads.buttonIndexShow(3);
		reward(ads);
		// Button 3 adds 500, the levelReward set in Level, to the 200 from button 0, giving 700.
		Assert.Equal(700, PlayerPrefs.GetInt("Coins"));

		ads.buttonIndexShow(4);
		reward(ads);
		// Button 4 is expected to hide the earn-free menu and raise LevelNum from 5's predecessor
		// 4 to 5.
		Assert.False(UnityEngine.Object.FindObjectOfType<LevelSelect>().EarnFreeMenuObj.activeSelf);
		Assert.Equal(5, PlayerPrefs.GetInt("LevelNum"));
	}

	[Fact]
	public void RewardedVideoGivesTheChosenReward()
	{
		RewardsByButton(ads => ads.ShowRewardedAd());
	}

	[Fact]
	public void RewardWithoutAVideoGivesTheSame()
	{
		RewardsByButton(ads => ads.RewardForIronsource());
	}

	[Fact]
	public void NoAdsOrNoVideoReadyShowsNothing()
	{
		var ads = Level();
		PlayerPrefs.SetInt("NoAds", 1);
		ads.FreeCashMenu();
		ads.SkipableVideoAds();
		Assert.Equal("", TakeLog());

		PlayerPrefs.SetInt("NoAds", 0);
		// With Advertisement.ready false, no video is ready, and both calls are expected to show
		// and log nothing.
		Advertisement.ready = false;
		ads.FreeCashMenu();
		ads.SkipableVideoAds();
		Assert.Equal("", TakeLog());

		Advertisement.ready = true;
		ads.FreeCashMenu();
		ads.SkipableVideoAds();
		// Splitting the log on the stub's text and counting the pieces gives the number of ads
		// shown: two, one per call. The pair is also expected to pay 200 coins.
		Assert.Equal(2, TakeLog().Split("shown to its end").Length - 1);
		Assert.Equal(200, PlayerPrefs.GetInt("Coins"));
	}
}
