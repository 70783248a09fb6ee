// Stand-in for the Chartboost SDK's Chartboost, CBLocation and CBImpressionError: no network; each
// call prints a line. An interstitial asked for with none cached fails and caches one; a cached one
// is displayed until the player closes it.
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");
		public static readonly CBLocation MainMenu = new CBLocation("Main Menu");
		readonly string name;

		CBLocation(string name) { this.name = name; }

		public override string ToString() { return name; }
	}

	public enum CBImpressionError { NoAdFound }

	public class Chartboost
	{
		public static Action<CBLocation> didCloseInterstitial, didDisplayInterstitial, didClickInterstitial;
		public static Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;
		public static Action<CBLocation, int> didCompleteRewardedVideo;
		static List<CBLocation> interstitials = new List<CBLocation>(), rewardedVideos = new List<CBLocation>();
		static CBLocation displayed;

		public static void cacheMoreApps(CBLocation location) { Console.WriteLine("Chartboost.cacheMoreApps " + location); }
		public static void showMoreApps(CBLocation location) { Console.WriteLine("Chartboost.showMoreApps " + location); }

		public static void cacheRewardedVideo(CBLocation location)
		{
			Console.WriteLine("Chartboost.cacheRewardedVideo " + location);
			rewardedVideos.Add(location);
		}

		public static bool hasRewardedVideo(CBLocation location)
		{
			return rewardedVideos.Contains(location);
		}

		// The cached video is watched to its end.
		public static void showRewardedVideo(CBLocation location)
		{
			Console.WriteLine("Chartboost.showRewardedVideo " + location);
			rewardedVideos.Remove(location);
			if (didCompleteRewardedVideo != null)
				didCompleteRewardedVideo(location, 0);
		}

		public static void showInterstitial(CBLocation location)
		{
			if (interstitials.Remove(location))
			{
				Console.WriteLine("Chartboost.showInterstitial " + location + ": displayed");
				displayed = location;
				if (didDisplayInterstitial != null)
					didDisplayInterstitial(location);
			}
			else
			{
				Console.WriteLine("Chartboost.showInterstitial " + location + ": none cached, caching one");
				interstitials.Add(location);
				if (didFailToLoadInterstitial != null)
					didFailToLoadInterstitial(location, CBImpressionError.NoAdFound);
			}
		}

		// The host's: the player closes the displayed interstitial with the back key; false when none is up.
		public static bool CloseInterstitial()
		{
			CBLocation location = displayed;
			if (location == null)
				return false;
			displayed = null;
			Console.WriteLine("Chartboost interstitial closed " + location);
			if (didCloseInterstitial != null)
				didCloseInterstitial(location);
			return true;
		}
	}
}
