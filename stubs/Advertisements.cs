// Stand-in for Unity Ads (UnityEngine.Advertisements): ads are ready unless a test says not;
// a shown ad is logged, runs to its end and reports Finished. No ad service is reached.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		internal static bool ready = true;

		public static bool IsReady()
		{
			return ready;
		}

		public static bool IsReady(string placementId)
		{
			return ready;
		}

		public static void Show()
		{
			Show("video", new ShowOptions());
		}

		public static void Show(string placementId, ShowOptions options)
		{
			Debug.Log("Unity Ads: " + placementId + " shown to its end");
			if (options.resultCallback != null)
				options.resultCallback(ShowResult.Finished);
		}
	}
}
