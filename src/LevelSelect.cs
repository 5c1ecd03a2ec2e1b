using UnityEngine;

public class LevelSelect : MonoBehaviour {
	public GameObject EarnFreeMenuObj;

	// Earn free: one more level unlocked
	public void Yes ()
	{
		PlayerPrefs.SetInt ("LevelNum", PlayerPrefs.GetInt ("LevelNum") + 1);
	}
}
