// Stand-in for the Chartboost ad SDK: caches interstitials and rewarded videos on a later frame, reports
// what it holds, and a shown rewarded video completes on a later frame, raising didCompleteRewardedVideo;
// with auto-caching on, a shown ad is cached again. No ad is fetched or shown.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static CBLocation Default = new CBLocation("Default");
		readonly string location;
		CBLocation(string location) { this.location = location; }
		public override string ToString() => location;
	}

	public enum CBImpressionError { Internal, NoAdFound }

	public static class Chartboost
	{
		static bool autoCache;
		static HashSet<CBLocation> videos = new HashSet<CBLocation>(), interstitials = new HashSet<CBLocation>();

		public static event Action<CBLocation, CBImpressionError> didFailToLoadRewardedVideo;
		public static event Action<CBLocation, int> didCompleteRewardedVideo;

		public static void setAutoCacheAds(bool value) => autoCache = value;
		public static void cacheInterstitial(CBLocation location) => Engine.Later(() => interstitials.Add(location));
		public static void cacheRewardedVideo(CBLocation location) => Engine.Later(() => videos.Add(location));
		public static bool hasRewardedVideo(CBLocation location) => videos.Contains(location);

		public static void showRewardedVideo(CBLocation location)
		{
			if (!videos.Remove(location))
			{
				didFailToLoadRewardedVideo?.Invoke(location, CBImpressionError.NoAdFound);
				return;
			}
			Debug.Log("Chartboost: rewarded video at " + location);
			Engine.Later(() => didCompleteRewardedVideo?.Invoke(location, 0));
			if (autoCache) cacheRewardedVideo(location);
		}

		public static void showInterstitial(CBLocation location)
		{
			if (!interstitials.Remove(location)) return;
			Debug.Log("Chartboost: interstitial at " + location);
			if (autoCache) cacheInterstitial(location);
		}
	}
}
