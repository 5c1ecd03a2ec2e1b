using UnityEngine;

public class LevelManager : MonoBehaviour {
	public static LevelManager StaticInstance;
	public GameObject playerCar;
	public RCCCarController PlayerSrObj;
	public bool isLevelComplete;
	public bool isLevelFailed;
	public bool isPauseMenu;
	public int levelReward;

	void Awake ()
	{
		StaticInstance = this;
	}

	// Next level: the level played goes one up, and the scene loads again for it
	public void NextLev ()
	{
		PlayerPrefs.SetInt ("LevelID", PlayerPrefs.GetInt ("LevelID") + 1);
		Application.LoadLevel (Application.loadedLevel);
	}

	// The level's reward paid once more
	public void DoubleReward ()
	{
		PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + levelReward);
	}
}
