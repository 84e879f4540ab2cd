// Stand-in for the Unity Ads service: a plain ad that is always watched to the end.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Finished, Skipped, Failed }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
		public bool pause;
	}

	public static class Advertisement
	{
		static bool _initialized;

		public static bool isSupported { get { return Application.platform == RuntimePlatform.Android; } }

		public static void Initialize(string appId) { _initialized = true; }

		public static bool isReady(string zoneId) { return _initialized; }

		public static void Show(string zoneId, ShowOptions options)
		{
			Console.WriteLine("ad shown");
			options.resultCallback(ShowResult.Finished);
		}
	}
}
