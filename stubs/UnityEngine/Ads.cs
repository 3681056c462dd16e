// Stand-in for Unity Ads: initialisation, readiness, a shown ad (logged, reported as Finished)
// and the banner. No ad network is reached.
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
		public static bool isSupported => true;
		public static bool isInitialized { get; internal set; }
		public static void Initialize(string gameId, bool testMode) => isInitialized = true;
		public static bool IsReady(string placementId) => isInitialized;

		public static void Show(string placementId, ShowOptions options = null)
		{
			Host.Record("ad", placementId);
			if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Finished);
		}

		public static class Banner
		{
			public static void Show(string placementId) => Host.Record("ad", "banner shown");
			public static void Hide() => Host.Record("ad", "banner hidden");
		}
	}
}
