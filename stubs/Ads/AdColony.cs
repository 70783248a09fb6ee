// Stand-in for the AdColony SDK: no network; each call prints a line, and a zone that Configure was
// given has a video ready.
using System;

public class AdColony
{
	public delegate void V4VCResultDelegate(bool success, string name, int amount);
	public static V4VCResultDelegate OnV4VCResult;
	static string[] zones = new string[0];

	public static void Configure(string version, string appId, params string[] zoneIds)
	{
		zones = zoneIds;
		Console.WriteLine("AdColony.Configure " + version + " " + appId + " [" + string.Join(", ", zoneIds) + "]");
	}

	public static bool IsVideoAvailable(string zoneId)
	{
		return !string.IsNullOrEmpty(zoneId) && Array.IndexOf(zones, zoneId) >= 0;
	}

	public static bool IsV4VCAvailable(string zoneId)
	{
		return IsVideoAvailable(zoneId);
	}

	public static void ShowVideoAd(string zoneId)
	{
		Console.WriteLine("AdColony.ShowVideoAd " + zoneId);
	}

	// The video is watched to its end, so the reward of one is granted.
	public static void OfferV4VC(bool showPopup, string zoneId)
	{
		Console.WriteLine("AdColony.OfferV4VC " + zoneId);
		if (OnV4VCResult != null)
			OnV4VCResult(true, zoneId, 1);
	}
}
