// A stand-in for Unity Ads, as for any ad service: ads are ready once initialised with a game id,
// and an ad shown with options is watched to the end, as a test-mode ad is.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		internal static bool ready;

		public static void Initialize(string gameId, bool testMode) => ready = !string.IsNullOrEmpty(gameId);

		public static bool IsReady() => ready;

		public static bool IsReady(string placementId) => ready;

		public static void Show() => Object.Say("ad shown");

		public static void Show(string placementId, ShowOptions options)
		{
			Object.Say("ad shown: " + placementId);
			options.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}
