// Stand-in for the ad service (UnityEngine.Advertisements): no ad is shown; Show answers at once
// with Result, which is Finished unless a test sets it to Skipped or Failed.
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
		public static ShowResult Result = ShowResult.Finished;
		public static string gameId;

		public static bool isSupported => true;

		public static void Initialize(string id, bool testMode) => gameId = id;

		public static void Show(string placement, ShowOptions options)
		{
			Debug.Log("Ad shown: " + Result);
			options.resultCallback?.Invoke(Result);
		}
	}
}
