/*
 * Keeps one persistent Chartboost interstitial component across scenes and shows ads only to
 * players without the NoAds flag. Start turns on auto-caching and requests a first ad. ShowAds
 * plays a cached ad and requests the next one, or only requests one if none is ready.
 */
using ChartboostSDK;
using UnityEngine;

public class chart_Ads:MonoBehaviour
{
    public static chart_Ads chart_AdsInstance;
    void Awake()
    {
       // A copy in a later scene is destroyed, so only the first instance stays.
       if (chart_AdsInstance)
         {
           DestroyImmediate(gameObject);
         }
         else
         {
           DontDestroyOnLoad(gameObject);
           chart_AdsInstance = this;
         }
    }


   void Start()
    {
      
        Chartboost.setAutoCacheAds (true);
        Chartboost.cacheInterstitial (CBLocation.Default);
       
        
  }
     
    
    void Update()
    {
      
    }
    public void ShowAds()
    {

       

        // NoAds is set to 1 by the remove-ads, special-offer and full-game purchases.
        if (PlayerPrefs.GetInt("NoAds")!=1) {

           print ("chartboost");
            if (Chartboost.hasInterstitial (CBLocation.Default)) {
                              
                Chartboost.showInterstitial (CBLocation.Default);
                              
                Chartboost.cacheInterstitial (CBLocation.Default);
            } else {
                              
                Chartboost.cacheInterstitial (CBLocation.Default);
            }
        }
    }

   


  
}
