/*
 * Runs in-app purchases through Unity IAP. Start builds a catalog of eleven products and hands it
 * to UnityPurchasing, whose OnInitialized callback stores the controller and extension provider in
 * static fields shared by every instance. UI buttons call the Buy methods, which go through
 * BuyProductID and start a purchase only once both fields are set. The store then calls
 * ProcessPurchase, which grants coins or unlock flags by writing PlayerPrefs keys.
 * RestorePurchases works only on Apple platforms.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

                        //Purchaser class

public class Purchaser : MonoBehaviour, IStoreListener 
{
	/// <summary>
	/// Static, so a scene reload or a second Purchaser reuses the same connection; null until
	/// OnInitialized runs.
	/// </summary>
	private static IStoreController m_StoreController;          
    private static IExtensionProvider m_StoreExtensionProvider; 

	
	
	/// <summary>
	/// Product IDs used to build the catalog, to start purchases and to match purchases in
	/// ProcessPurchase; the trailing comments name what each grants.
	/// </summary>
	public static string kProductIDCar1Consumable = "pack1_coins";                              //Coins
	public static string kProductIDCar2Consumable = "pack2_coins";                              //Coins
    public static string kProductIDCar3Consumable = "pack3_coins";                              //Coins
   	public static string kProductIDCar4Consumable = "pack4_coins";                              //Coins
	public static string kProductIDCar5Consumable = "special_offer";							   //Special offer
	public static string kProductIDCar6Consumable = "unlock_allcars";						//Unlock all cars
	public static string kProductIDCar7Consumable = "unlock_alllevels";						//Unlock All Levels
	public static string kProductIDCar8Consumable = "fullgame_removeads";						//Unlock full game 
	public static string kProductIDCar9Consumable = "pack5_coins";                             //Coins
   	public static string kProductIDCar10Consumable = "pack6_coins";                              //Coins
	public static string kProductIDCar11Consumable = "remove_ads";						   //remove ads
	
	
	
	
	/// <summary>
	/// Store-specific IDs sent to Google Play; each holds the same string as its matching
	/// kProductID field.
	/// </summary>
	private static string kProductNameCar1Consumable = "pack1_coins";
	private static string kProductNameCar2Consumable = "pack2_coins";
	private static string kProductNameCar3Consumable = "pack3_coins";
	private static string kProductNameCar4Consumable = "pack4_coins";

	private static string kProductNameCar5Consumable = "special_offer";							
	private static string kProductNameCar6Consumable = "unlock_allcars";						
	private static string kProductNameCar7Consumable = "unlock_alllevels";						
	private static string kProductNameCar8Consumable = "fullgame_removeads";	
	
	private static string kProductNameCar9Consumable = "pack5_coins";
	private static string kProductNameCar10Consumable = "pack6_coins";	
	
	private static string kProductNameCar11Consumable = "remove_ads";

	
	



	/// <summary>
	/// Optional; it is hidden after a successful Apple restore.
	/// </summary>
	public GameObject restoreBtnObj;
	/// <summary>
	/// Optional; ProcessPurchase activates it after a remove_ads purchase.
	/// </summary>
	public GameObject toHideMenu;

	void Start()
    {
        // Checks only the controller, so a Start after a successful init skips re-initializing.
        if (m_StoreController == null)
        {
            InitializePurchasing();
        }
    }



 



    //This method is used to Initialize Purchasing
	public void InitializePurchasing()
    {
        // Stops UnityPurchasing.Initialize from running again once both static fields are set.
        if (IsInitialized())
        {
            return;
        }

        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());


		// Every product, including the unlock and remove-ads ones, is registered as Consumable and
		// mapped only to its Google Play ID.
		builder.AddProduct (kProductIDCar1Consumable, ProductType.Consumable, new IDs() { { kProductNameCar1Consumable, GooglePlay.Name } });
		builder.AddProduct (kProductIDCar2Consumable, ProductType.Consumable, new IDs() { { kProductNameCar2Consumable, GooglePlay.Name } });
		builder.AddProduct(kProductIDCar3Consumable, ProductType.Consumable, new IDs() { { kProductNameCar3Consumable, GooglePlay.Name } });
		builder.AddProduct(kProductIDCar4Consumable, ProductType.Consumable, new IDs() { { kProductNameCar4Consumable, GooglePlay.Name } });

		builder.AddProduct(kProductIDCar5Consumable, ProductType.Consumable, new IDs() { { kProductNameCar5Consumable, GooglePlay.Name } });

		builder.AddProduct(kProductIDCar6Consumable, ProductType.Consumable, new IDs() { { kProductNameCar6Consumable, GooglePlay.Name } });
			
		builder.AddProduct(kProductIDCar7Consumable, ProductType.Consumable, new IDs() { { kProductNameCar7Consumable, GooglePlay.Name } });

		builder.AddProduct(kProductIDCar8Consumable, ProductType.Consumable, new IDs() { { kProductNameCar8Consumable, GooglePlay.Name } });
		
		builder.AddProduct (kProductIDCar9Consumable, ProductType.Consumable, new IDs() { { kProductNameCar9Consumable, GooglePlay.Name } });
		builder.AddProduct (kProductIDCar10Consumable, ProductType.Consumable, new IDs() { { kProductNameCar10Consumable, GooglePlay.Name } });

		builder.AddProduct (kProductIDCar11Consumable, ProductType.Consumable, new IDs() { { kProductNameCar11Consumable, GooglePlay.Name } });

        // Asynchronous; the result arrives later at OnInitialized or OnInitializeFailed on this
        // component.
        UnityPurchasing.Initialize(this, builder);

    }





    //This method is used to Check whether it is Initialized or not
    private bool IsInitialized()
    {
        // Both fields are set together in OnInitialized.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }




    public void  BuyConsumable()
    {
    }


    public void BuyNonConsumable()
    {
       
    }


    public void BuySubscription()
    {
       
    }

   public void RemoveAds()
    {
    }

	/// <summary>
	/// Pack numbers run opposite to product numbers: BuyCarPack1 buys pack6_coins and BuyICarPack6
	/// buys pack1_coins.
	/// </summary>
	public void BuyCarPack1()
	{
		BuyProductID(kProductIDCar10Consumable);
	}
	public void BuyCarPack2()
	{
		BuyProductID(kProductIDCar9Consumable);
	}
	public void BuyICarPack3()
	{
		BuyProductID(kProductIDCar4Consumable);
	}

	public void BuyICarPack4()
	{
		BuyProductID(kProductIDCar3Consumable);
	}
	public void BuyICarPack5()
	{
		BuyProductID(kProductIDCar2Consumable);
	}

	public void BuyICarPack6()
	{
		BuyProductID(kProductIDCar1Consumable);
	}
	/// <summary>
	/// This method and the four after it each buy the single product named in their inline comment.
	/// </summary>
	public void BuySpacialOffer7()
	{
		//Special offer
		BuyProductID(kProductIDCar5Consumable);
	}

	public void BuyUnlockAllCars8()
	{
		//Unlock all cars
		BuyProductID(kProductIDCar6Consumable);
	}
	public void BuyUnlockAllLevels9()
	{
		//Unlock All Levels
		BuyProductID(kProductIDCar7Consumable);
	}

	public void BuyFullGameUnlock10()
	{
		//Unlock full game 
		BuyProductID(kProductIDCar8Consumable);
	}
	public void BuyRemoveAds11()
	{
		//Remove ads
		BuyProductID(kProductIDCar11Consumable);
	}

	/// <summary>
	/// Shared path for every Buy button. If the store isn't ready, or the ID is unknown or
	/// unavailable, it only logs, so the tap has no effect and must be repeated.
	/// </summary>
	private void BuyProductID(string productId)
    {
        
        if (IsInitialized())
        {
            // WithID returns null for an ID that was not in the catalog built by
            // InitializePurchasing.
            Product product = m_StoreController.products.WithID(productId);
            
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // The outcome is reported later through ProcessPurchase or OnPurchaseFailed.
                m_StoreController.InitiatePurchase(product);
            }
            
            else
            {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }

        }
        else
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
        
    }


	
   public void RestorePurchases()
    {
   
        if (!IsInitialized())
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }


        // On every other platform, Android included, only a log line is written.
        if (Application.platform == RuntimePlatform.IPhonePlayer || 
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started ...");

            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();

            // The callback runs once the store answers. A true result means the request succeeded,
            // not that anything was found; any restored purchases are delivered through
            // ProcessPurchase.
            apple.RestoreTransactions((result) => {
				// The button is hidden only on success and only if one was assigned.
				if (result && restoreBtnObj != null) {
					restoreBtnObj.SetActive (false);
				}
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        else
        {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }













    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");
       
        // Setting both fields makes IsInitialized true, which lets BuyProductID and
        // RestorePurchases proceed.
        m_StoreController = controller;
      
        m_StoreExtensionProvider = extensions;
       
    
	}
	
	
	
	
	
	
	/// <summary>
	/// Only logs; the static fields stay null, so every later Buy call fails with "Not
	/// initialized".
	/// </summary>
	public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
	}


   /// <summary>
   /// Grants a product by matching its ID exactly (ordinal, case-sensitive) against the kProductID
   /// fields and writing PlayerPrefs. Coins is read and written back, so grants add to the existing
   /// balance.
   /// </summary>
   public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args) 
    {
		if (String.Equals(args.purchasedProduct.definition.id, kProductIDCar10Consumable, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // pack6_coins adds 1,000,000 coins, so a balance of 250 becomes 1,000,250; isPurchased
            // is set to 1 by every coin pack and by remove_ads.
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 1000000);
            PlayerPrefs.SetInt("isPurchased", 1);
        }

		else if (String.Equals(args.purchasedProduct.definition.id, kProductIDCar9Consumable, StringComparison.Ordinal))
		{
			Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
			// pack5_coins adds 500,000.
			PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 500000);
			PlayerPrefs.SetInt("isPurchased", 1);
		}
		else if (String.Equals (args.purchasedProduct.definition.id, kProductIDCar4Consumable, StringComparison.Ordinal)) {
			Debug.Log (string.Format ("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
			// pack4_coins adds 100,000; the packs below step down to 50,000, 10,000 and finally
			// 1,000 for pack1_coins.
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + 100000);
			PlayerPrefs.SetInt ("isPurchased", 1);
		} else if (String.Equals (args.purchasedProduct.definition.id, kProductIDCar3Consumable, StringComparison.Ordinal)) {
			Debug.Log (string.Format ("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + 50000);
			PlayerPrefs.SetInt ("isPurchased", 1);
		} else if (String.Equals (args.purchasedProduct.definition.id, kProductIDCar2Consumable, StringComparison.Ordinal)) {
			Debug.Log (string.Format ("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + 10000);
			PlayerPrefs.SetInt ("isPurchased", 1);
		} else if (String.Equals (args.purchasedProduct.definition.id, kProductIDCar1Consumable, StringComparison.Ordinal)) {
			Debug.Log (string.Format ("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + 1000);
			PlayerPrefs.SetInt ("isPurchased", 1);
		} else if (String.Equals (args.purchasedProduct.definition.id, kProductIDCar11Consumable, StringComparison.Ordinal)) {
			Debug.Log (string.Format ("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
			// remove_ads grants no coins; NoAds = 1 is the value the ad components check before
			// showing ads.
			PlayerPrefs.SetInt ("isPurchased", 1);
			PlayerPrefs.SetInt ("NoAds", 1);
			if (toHideMenu != null) {
				toHideMenu.SetActive (true);
			}
		} else if (String.Equals (args.purchasedProduct.definition.id, kProductIDCar5Consumable, StringComparison.Ordinal)) {
			// special_offer adds 5,000 coins, sets NoAds and sets Car16 to 3, the value the
			// unlock-all branches give every car.
			Debug.Log (string.Format ("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + 5000);
			PlayerPrefs.SetInt ("NoAds", 1);
			PlayerPrefs.SetInt ("Car16", 3);
			PlayerPrefs.SetInt ("Spacial", 1);

		} else if (String.Equals (args.purchasedProduct.definition.id, kProductIDCar6Consumable, StringComparison.Ordinal)) {
			Debug.Log (string.Format ("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
			// unlock_allcars sets the seventeen keys Car0 through Car16 to 3.
			PlayerPrefs.SetInt ("Car0", 3);
			PlayerPrefs.SetInt ("Car1", 3);
			PlayerPrefs.SetInt ("Car2", 3);
			PlayerPrefs.SetInt ("Car3", 3);
			PlayerPrefs.SetInt ("Car4", 3);
			PlayerPrefs.SetInt ("Car5", 3);
			PlayerPrefs.SetInt ("Car6", 3);
			PlayerPrefs.SetInt ("Car7", 3);
			PlayerPrefs.SetInt ("Car8", 3);
			PlayerPrefs.SetInt ("Car9", 3);
			PlayerPrefs.SetInt ("Car10", 3);
			PlayerPrefs.SetInt ("Car11", 3);
			PlayerPrefs.SetInt ("Car12", 3);
			PlayerPrefs.SetInt ("Car13", 3);
			PlayerPrefs.SetInt ("Car14", 3);
			PlayerPrefs.SetInt ("Car15", 3);
			PlayerPrefs.SetInt ("Car16", 3);
			PlayerPrefs.SetInt ("UnlockAll", 1);
			// Temporary is also set by the all-levels and full-game branches.
			PlayerPrefs.SetInt ("Temporary", 1);
		} else if (String.Equals (args.purchasedProduct.definition.id, kProductIDCar7Consumable, StringComparison.Ordinal)) {
			Debug.Log (string.Format ("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
			// LevelID 19 is one less than LevelNum 20, the same pairing the LevelID + 1 ==
			// LevelNum test uses when advancing levels.
			PlayerPrefs.SetInt ("LevelNum", 20);
			PlayerPrefs.SetInt ("LevelID", 19);
			PlayerPrefs.SetInt ("UnlockAllLevels", 1);
			PlayerPrefs.SetInt ("Temporary", 1);
		} 
		
		else if (String.Equals (args.purchasedProduct.definition.id, kProductIDCar8Consumable, StringComparison.Ordinal)) {
			Debug.Log (string.Format ("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
			// fullgame_removeads combines the all-cars and all-levels grants, adds NoAds and
			// Spacial, and also sets FullUnlock.
			PlayerPrefs.SetInt ("Car0", 3);
			PlayerPrefs.SetInt ("Car1", 3);
			PlayerPrefs.SetInt ("Car2", 3);
			PlayerPrefs.SetInt ("Car3", 3);
			PlayerPrefs.SetInt ("Car4", 3);
			PlayerPrefs.SetInt ("Car5", 3);
			PlayerPrefs.SetInt ("Car6", 3);
			PlayerPrefs.SetInt ("Car7", 3);
			PlayerPrefs.SetInt ("Car8", 3);
			PlayerPrefs.SetInt ("Car9", 3);
			PlayerPrefs.SetInt ("Car10", 3);
			PlayerPrefs.SetInt ("Car11", 3);
			PlayerPrefs.SetInt ("Car12", 3);
			PlayerPrefs.SetInt ("Car13", 3);
			PlayerPrefs.SetInt ("Car14", 3);
			PlayerPrefs.SetInt ("Car15", 3);
			PlayerPrefs.SetInt ("Car16", 3);
			PlayerPrefs.SetInt ("UnlockAll", 1);
			PlayerPrefs.SetInt ("LevelNum", 20);
			PlayerPrefs.SetInt ("LevelID", 19);
			PlayerPrefs.SetInt ("UnlockAllLevels", 1);
			PlayerPrefs.SetInt ("NoAds", 1);
			PlayerPrefs.SetInt ("Spacial", 1);
			PlayerPrefs.SetInt ("FullUnlock", 1);
			PlayerPrefs.SetInt ("Temporary", 1);
		}


        else
        {
            // An unknown ID grants nothing but still falls through to Complete.
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

            // Returning Complete for every ID tells Unity IAP the transaction is finished, so the
            // store won't deliver it to ProcessPurchase again.
            return PurchaseProcessingResult.Complete;
    }
		
		
		
		
		
		

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
       
        // Only logs the store-specific ID; nothing is granted and no PlayerPrefs key changes.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }


}
