// A plain stand-in for the engine's ad service: no ad is shown; Show reports at once that the
// ad was watched to the end.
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
		public static bool allowPrecache;

		public static void Initialize(string appId, bool testMode) { }

		public static void Show(string zoneId, ShowOptions options)
		{
			Debug.Log("Ad shown");
			if (options != null && options.resultCallback != null)
				options.resultCallback(ShowResult.Finished);
		}
	}
}
