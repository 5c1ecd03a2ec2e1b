/*
 * Wraps Chartboost interstitials at the default location. Start turns on auto-caching and requests
 * a first ad, and showAds plays an ad only when one is cached and then requests the next. Two
 * further methods load scenes by build index, and no ad-free setting is checked anywhere here.
 */
using ChartboostSDK;
using UnityEngine;

public class ChatboostAds:MonoBehaviour
{
   private bool showInterstitial = true;

   void Start()
    {
        Chartboost.setAutoCacheAds (true);
        Chartboost.cacheInterstitial (CBLocation.Default);
                
    }

    void OnEnable()
    {
    }

    void Update()
    {


    }
    public void showAds()
    {
        // With no cached ad nothing is shown; the else branch only requests one so that a later
        // call can succeed.
        if (Chartboost.hasInterstitial (CBLocation.Default)) {
                          
          Chartboost.showInterstitial (CBLocation.Default);
                          
          Chartboost.cacheInterstitial (CBLocation.Default);
        } else {
                          
          Chartboost.cacheInterstitial (CBLocation.Default);
        }
    }
    public void RequestAds()
    {
        Chartboost.cacheInterstitial (CBLocation.Default);
    }

    void AddLog(string text)
    {
        Debug.Log(text);
    }
    public void showAdsAgain()
    {
        // Shows without checking hasInterstitial first.
        Chartboost.showInterstitial (CBLocation.Default);
    }


    void SetupDelegates() 
    {
    }
    void OnDisable()
    {
        
    }

   
    public void LoadNextLev()
    {
        // Build index 1; LoadPrevLev goes back to index 0.
        Application.LoadLevel(1);
    }
   
   public void LoadPrevLev()
    {
        Application.LoadLevel(0);
    }
}
