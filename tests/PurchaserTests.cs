/*
 * Tests Purchaser against the Unity IAP stubs. Store builds the object with a restore button and
 * an inactive menu, and sends Start only when asked; Start is what makes the store ready. A
 * declined purchase and a purchase before Start are expected to grant nothing. With
 * UnityPurchasing.paid set, each buy method is checked through the PlayerPrefs keys it should
 * write. Restore is checked on each platform.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class PurchaserTests : SceneTest
{
	static Purchaser Store(bool started = true)
	{
		var store = Make<Purchaser>("Store");
		store.restoreBtnObj = new GameObject("RestoreButton");
		store.toHideMenu = Inactive("Menu");
		if (started)
			store.gameObject.SendMessage("Start");
		return store;
	}

	[Fact]
	public void BuyDeclinedByTheStoreGrantsNothing()
	{
		Store().BuyCarPack1();
		Assert.Equal(new[] { 0, 0 }, Prefs("Coins", "isPurchased"));
		Assert.Contains("OnPurchaseFailed", TakeLog());
	}

	[Theory]
	[InlineData("BuyCarPack1", 1000000)]
	[InlineData("BuyCarPack2", 500000)]
	[InlineData("BuyICarPack3", 100000)]
	[InlineData("BuyICarPack4", 50000)]
	[InlineData("BuyICarPack5", 10000)]
	[InlineData("BuyICarPack6", 1000)]
	public void PaidCoinPackAddsItsCoins(string button, int coins)
	{
		UnityPurchasing.paid = true;
		// Coins start at 7, so the check shows that the pack adds to the total rather than
		// replacing it.
		PlayerPrefs.SetInt("Coins", 7);
		Store().gameObject.SendMessage(button);
		Assert.Equal(new[] { 7 + coins, 1 }, Prefs("Coins", "isPurchased"));
	}

	[Fact]
	public void PaidUnlocksGrantWhatTheyName()
	{
		UnityPurchasing.paid = true;
		var store = Store();
		// Car0 through Car16, the 17 keys that the unlock purchases are expected to set to 3.
		var cars = Enumerable.Range(0, 17).Select(i => "Car" + i).ToArray();

		store.BuyRemoveAds11();
		Assert.True(store.toHideMenu.activeSelf);
		Assert.Equal(new[] { 1, 1, 0 }, Prefs("NoAds", "isPurchased", "Coins"));

		// Clearing PlayerPrefs between purchases lets each check see only what that purchase
		// wrote; the store stays initialized.
		PlayerPrefs.DeleteAll();
		store.BuySpacialOffer7();
		Assert.Equal(new[] { 5000, 1, 3, 1, 0 }, Prefs("Coins", "NoAds", "Car16", "Spacial", "Car0"));

		PlayerPrefs.DeleteAll();
		store.BuyUnlockAllCars8();
		Assert.All(Prefs(cars), car => Assert.Equal(3, car));
		Assert.Equal(new[] { 1, 1, 0, 0 }, Prefs("UnlockAll", "Temporary", "LevelNum", "NoAds"));

		PlayerPrefs.DeleteAll();
		store.BuyUnlockAllLevels9();
		Assert.Equal(new[] { 20, 19, 1, 1, 0 }, Prefs("LevelNum", "LevelID", "UnlockAllLevels", "Temporary", "Car0"));

		PlayerPrefs.DeleteAll();
		store.BuyFullGameUnlock10();
		Assert.All(Prefs(cars), car => Assert.Equal(3, car));
		Assert.Equal(new[] { 1, 20, 19, 1, 1, 1, 1, 1 },
			Prefs("UnlockAll", "LevelNum", "LevelID", "UnlockAllLevels", "NoAds", "Spacial", "FullUnlock", "Temporary"));
	}

	[Fact]
	public void BuyBeforeStartUpFails()
	{
		UnityPurchasing.paid = true;
		Store(false).BuyCarPack1();
		Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
		Assert.Contains("Not initialized", TakeLog());
	}

	[Fact]
	public void RestoreHidesItsButtonOnlyOnAnAppleStoreAfterStartUp()
	{
		// Before Start the button stays shown, even on an Apple platform. After Start, Linux logs
		// that restore is not supported, and OSX hides the button.
		var store = Store(false);
		Application.platform = RuntimePlatform.IPhonePlayer;
		store.RestorePurchases();
		Assert.True(store.restoreBtnObj.activeSelf);

		Application.platform = RuntimePlatform.LinuxPlayer;
		store.gameObject.SendMessage("Start");
		store.RestorePurchases();
		Assert.True(store.restoreBtnObj.activeSelf);
		Assert.Contains("Not supported on this platform", TakeLog());

		Application.platform = RuntimePlatform.OSXPlayer;
		store.RestorePurchases();
		Assert.False(store.restoreBtnObj.activeSelf);
	}
}
