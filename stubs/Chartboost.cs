// Stand-in for the Chartboost SDK (ChartboostSDK): caching holds an interstitial at a location,
// showing one logs it and uses it up. No ad service is reached.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
	public enum CBLocation { Default }

	public static class Chartboost
	{
		internal static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();

		// Caching is only ever done by the caller's own cacheInterstitial here.
		public static void setAutoCacheAds(bool autoCacheAds)
		{
		}

		public static void cacheInterstitial(CBLocation location)
		{
			cached.Add(location);
		}

		public static bool hasInterstitial(CBLocation location)
		{
			return cached.Contains(location);
		}

		public static void showInterstitial(CBLocation location)
		{
			Debug.Log(cached.Remove(location) ? "Chartboost: interstitial shown at " + location : "Chartboost: no interstitial cached at " + location + ", nothing shown");
		}
	}
}
