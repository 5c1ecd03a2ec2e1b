/*
 * Base class for the test classes. Its constructor resets the static state that the stubs and game
 * scripts share, and it redirects Console output into a buffer; Dispose restores the console.
 * Because this state is static and the console is process-wide, parallel test runs are turned off.
 * Tests read the game's Debug.Log output through TakeLog.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene, cleared PlayerPrefs and statics, and reads the game's log.
public abstract class SceneTest : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter log = new StringWriter();

	protected SceneTest()
	{
		PlayerPrefs.DeleteAll();
		GameObject.live.Clear();
		Chartboost.cached.Clear();
		Advertisement.ready = true;
		UnityPurchasing.paid = false;
		Application.platform = RuntimePlatform.LinuxPlayer;
		// Purchaser's store fields are private statics, so reflection clears them; otherwise a
		// store from an earlier test would still count as initialized.
		foreach (var name in new[] { "m_StoreController", "m_StoreExtensionProvider" })
			typeof(Purchaser).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		UnityAdsExample._InstanceUnityAds = null;
		chart_Ads.chart_AdsInstance = null;
		StartPromp.startup = false;
		Console.SetOut(log);
	}

	public void Dispose()
	{
		Console.SetOut(console);
	}

	protected static T Make<T>(string name) where T : Component, new()
	{
		return new GameObject(name).AddComponent<T>();
	}

	protected static GameObject Inactive(string name)
	{
		var go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	protected static int[] Prefs(params string[] keys)
	{
		return keys.Select(PlayerPrefs.GetInt).ToArray();
	}

	protected string TakeLog()
	{
		var text = log.ToString();
		// Clearing the buffer makes each TakeLog return only the output written since the previous
		// call.
		log.GetStringBuilder().Clear();
		return text;
	}
}
