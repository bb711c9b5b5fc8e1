// Stand-in for the ad service UnityEngine.Advertisements: no ad is fetched or played; Show logs
// the placement and reports it finished.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Finished, Skipped, Failed }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		internal static bool initialized;

		public static void Initialize (string gameId, bool testMode)
		{
			initialized = true;
		}

		public static bool IsReady (string placementId)
		{
			return initialized;
		}

		public static void Show (string placementId, ShowOptions options)
		{
			Debug.Log ("Advertisement: showing " + placementId);
			options.resultCallback (ShowResult.Finished);
		}
	}
}
