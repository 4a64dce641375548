// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): initialises, is ready once initialised,
// and Show reports the video as finished through ShowOptions.resultCallback on a later frame. No ad is
// fetched or shown.
using System;
using UnityEngine;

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
		public static bool isInitialized;

		public static void Initialize(string gameId, bool testMode) => isInitialized = true;
		public static bool IsReady(string placementId) => isInitialized;

		public static void Show(string placementId, ShowOptions options)
		{
			Debug.Log("Unity Ads: " + placementId);
			Engine.Later(() => options.resultCallback?.Invoke(ShowResult.Finished));
		}
	}
}
