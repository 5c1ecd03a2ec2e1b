/*
 * Controls a startup splash screen. It shows the splash on the first scene load of a run and hides
 * it after ten seconds, or as soon as a Unity Ads rewarded video is ready, whichever comes first.
 * The static startup flag keeps it hidden on later loads, and the Splashads key becomes 1 once the
 * splash is dismissed and 0 when this object is destroyed.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class StartPromp : MonoBehaviour {


    /// <summary>
    /// Static, so it survives scene reloads within one run; Nothanks and Yes_sure also set it.
    /// </summary>
    public static bool startup;
    public GameObject splashScreen;
    /// <summary>
    /// Seconds left before the splash closes by itself.
    /// </summary>
    private float timer = 10;
    // Use this for initialization
  
	void Start () {
		

        if (!startup)
        {
            splashScreen.SetActive(true);
        }
        else
        {
            splashScreen.SetActive(false);
        }
            
            

    }
	
	// Update is called once per frame
	void Update () {
		
        if (timer >= 0)
        {
            timer -= Time.deltaTime;
        }

        // With 0.02 s frames the timer reaches zero after about 500 frames.
        if (timer <= 0 && !startup)
        {

            splashScreen.SetActive(false);
            timer = 0;
            startup = true;
            PlayerPrefs.SetInt("Splashads", 1);
        }
        // Once startup is true, neither branch runs again.
        if (Advertisement.IsReady("rewardedVideo") && !startup && splashScreen != null)
        {

            splashScreen.SetActive(false);

            startup = true;
            PlayerPrefs.SetInt("Splashads", 1);
        }
    }

    private void OnDestroy()
    {
        PlayerPrefs.SetInt("Splashads", 0);
    }
    public void Nothanks()
    {
        startup = true;
        
    }

    public void Yes_sure()
    {
        startup = true;
    }



}
