// Stand-in for Unity Ads (UnityEngine.Advertisements.Advertisement) and its UnityAdsHelper script:
// no network; each call prints a line, and an ad is ready once Initialize was called.
using System;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool initialized;

		public static void Initialize(string appId, bool testMode)
		{
			initialized = true;
			Console.WriteLine("Advertisement.Initialize " + appId);
		}

		public static bool IsReady()
		{
			return initialized;
		}

		public static void Show()
		{
			Console.WriteLine("Advertisement.Show");
		}
	}
}

public static class UnityAdsHelper
{
	public static bool IsReady(string zoneId)
	{
		return UnityEngine.Advertisements.Advertisement.IsReady();
	}

	// The ad is watched to its end.
	public static void ShowAd(string zoneId, Action handleFinished)
	{
		Console.WriteLine("UnityAdsHelper.ShowAd " + zoneId);
		handleFinished();
	}
}
