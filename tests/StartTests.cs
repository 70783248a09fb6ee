/*
 * Each test runs the program from its splash through Play or PlayFor, where PlayFor passes a
 * market name such as Amazon to switch the ad networks. The printout marks scene loads with "--
 * scene" and ad calls with the network's method name. Many tests print prefs between two waits
 * only to mark whether a scene load or a quit has already happened by that moment.
 */
using Xunit;
using static Game;

// The splash, the ads, the menu, the mission select and the loading scenes.
public class StartTests
{
	// Back to the menu through the mission select, which asks for no ad.
	const string ToMenu = "send MAIN OnBtnPlay\nkey Escape";

	[Fact]
	public void SplashFadesTheLogoInThenOutThenLoadsTheAdsScene()
	{
		// The Logo lines are taken at 0.2, 1.2 and 4.8 s: not yet opaque, then opaque, then still
		// shown before the ads scene and the menu load.
		string output = Play("wait 0.2", "show Logo", "wait 1", "show Logo", "wait 3.6", "show Logo", "wait 1");
		string[] logo = Lines(output, "Logo active");
		Assert.DoesNotContain("1.00, 1.00, 1.00, 1.00)", logo[0]);
		Assert.EndsWith("RGBA(1.00, 1.00, 1.00, 1.00)", logo[1]);
		InOrder(output, logo[2], "-- scene ads", "-- scene menu");
	}

	[Fact]
	public void OneAdManagerConfiguresTheMarketsNetworksThenLoadsTheMenu()
	{
		string output = Play(Menu, ToMenu, "prefs");
		// A second return to the menu does not configure the networks again. On Amazon, Unity Ads
		// is never initialised and AdColony gets an empty second zone.
		InOrder(output, "Advertisement.Initialize 1000001", "AdColony.Configure 1.0 app-gp [zone-gp, zone-gp-v4vc]", "Chartboost.cacheMoreApps Default", "-- scene menu", "-- scene menu", "VersionCode = 2");
		Assert.Single(Lines(output, "AdColony.Configure"));
		string amazon = PlayFor("Amazon", Menu);
		InOrder(amazon, "AdColony.Configure 1.0 app-amazon [zone-amazon, ]", "-- scene menu");
		Assert.DoesNotContain("Advertisement", amazon);
	}

	[Fact]
	public void MenuTakesTurnsOfTheNetworksOnceTheDelayHasPassed()
	{
		// Nothing is shown before the first prefs dump. After that, each return following the 30 s
		// delay takes the next network. A Chartboost turn with none cached caches one, so the very
		// next return, with no wait, displays it.
		string output = Play(Menu, ToMenu, "prefs", "wait 30", ToMenu, "wait 31", ToMenu, "wait 31", ToMenu, ToMenu, "send MAIN OnBtnGarage", "send MAIN OnBtnExit", "wait 31", "send MAIN OnBtnGarage");
		Assert.DoesNotMatch("(?i)show", output.Split("VersionCode")[0]);
		InOrder(output, "-- scene menu", "AdColony.ShowVideoAd zone-gp", "-- scene menu", "Advertisement.Show", "-- scene menu", "Chartboost.showInterstitial Main Menu: none cached",
			"-- scene menu", "Chartboost.showInterstitial Main Menu: displayed", "-- scene garage", "-- scene menu", "-- scene garage", "Chartboost.showInterstitial Default: none cached");
		Assert.Single(Lines(output, "Chartboost.showInterstitial Default"));
	}

	[Fact]
	public void MenuButtonsLoadTheirScenesAndOpenTheLinks()
	{
		string output = Play(Menu, "send MAIN OnBtnOptions true", "show", "send MAIN OnBtnOptions false", "show", "send MAIN OnBtnRate", "send MAIN OnBtnVk", "send MAIN OnBtnFb", "send MAIN OnBtnMore",
			"send MAIN OnBtnPlay", "key Escape", "send MAIN OnBtnGarage", "send MAIN OnBtnExit", "send MAIN OnBtnFreeRide", "send MAIN OnBtnMenu", "send MAIN OnBtnExit");
		// OnBtnOptions true shows only the options panel, and false brings the menu back.
		Assert.Equal("scene menu\n  Options \"Options  Back\"\n", Screens(output)[0]);
		Assert.StartsWith("scene menu\n  Menu \"Play", Screens(output)[1]);
		InOrder(output, "OpenURL https://play.google.com/store/apps/details?id=com.example.cars", "OpenURL https://vk.com/example.cars",
			"FB Link not defined", "Chartboost.showMoreApps Default", "-- scene select", "-- scene menu", "-- scene garage", "-- scene menu", "-- scene freeride", "-- scene menu", "-- scene exit");
	}

	[Fact]
	public void QuitShowsAVideoOnGooglePlayThenQuitsLater()
	{
		// On Google Play, quit comes 2.4–2.6 s after Exit, following a Unity Ads video. On Amazon
		// it comes after 1.1–1.3 s, with no video.
		string google = Play(Menu, "send MAIN OnBtnExit", "wait 2.4", "prefs", "wait 0.2");
		InOrder(google, "-- scene exit", "Advertisement.Show", "VersionCode", "Application.Quit");
		string amazon = PlayFor("Amazon", Menu, "send MAIN OnBtnExit", "wait 1.1", "prefs", "wait 0.2");
		InOrder(amazon, "-- scene exit", "VersionCode", "Application.Quit");
		Assert.DoesNotContain("Show", amazon);
	}

	[Fact]
	public void LockedMissionCannotBePressedAndAPressedOneSlidesThenLoads()
	{
		// Half a second after the press, mission 1 has slid to x -96.88 and mission 2 is hidden.
		// preview1 loads between 1.4 and 1.5 s.
		string output = Play(Menu, "send MAIN OnBtnPlay", "show Mission2", "show Mission2/Lock", "send Mission2 OnBtnLevel", "key Escape",
			"send MAIN OnBtnPlay", "send Mission1 OnBtnLevel", "wait 0.5", "show Mission1", "show Mission2", "wait 0.9", "prefs", "wait 0.1");
		InOrder(output, "Mission2 active", "interactable False", "Lock active", "Mission2 is not interactable", "-- scene menu",
			"Mission1 active position (-96.88, 0.00, 0.00)", "Mission2 inactive", "VersionCode", "-- scene preview1");
	}

	[Fact]
	public void LoadingScenesLoadTheirLevelAfterTheDelay()
	{
		// preview1 gives way to level1 between 6.4 and 6.7 s after the press. Restart goes through
		// the loading scene, which saves playerLevel and loads that level 4.8–5.1 s later.
		string output = Play(Menu, "send MAIN OnBtnPlay", "send Mission1 OnBtnLevel", "wait 1.6", "wait 4.8", "prefs", "wait 0.3",
			"enter Water", "send MAIN OnBtnRestart", "wait 4.8", "prefs", "wait 0.3");
		InOrder(output, "-- scene preview1", "VersionCode", "-- scene level1", "-- scene loading", "playerLevel = level1", "-- scene level1");
	}

	// The garage and the first preview ask for Chartboost's once the delay has passed, and so cache
	// one; the second preview, 31 s after the menu's ad, displays it.
	const string PreviewWithAd = Menu + "\nwait 31\n" + ToMenu + "\nwait 31\nsend MAIN OnBtnPlay\nsend Mission1 OnBtnLevel\nwait 8\nsend MAIN OnBtnMenu\nwait 31\nsend MAIN OnBtnPlay\nsend Mission1 OnBtnLevel\nwait 1.6";

	[Fact]
	public void DisplayedInterstitialHoldsThePreviewUntilClosedOr30Seconds()
	{
		// Escape closes the displayed interstitial, and level1 follows within 2.2 s. Left open,
		// the preview still holds after 29.5 s more and then loads within 0.6 s.
		string closed = Play(PreviewWithAd, "wait 10", "prefs", "key Escape", "wait 2", "prefs", "wait 0.2", "key Escape");
		InOrder(closed, "Chartboost.showInterstitial Default: displayed", "VersionCode", "Chartboost interstitial closed Default", "VersionCode", "-- scene level1");
		// The display restarted the delay, so the pause that follows asks for no ad.
		Assert.Equal(2, Lines(closed, "Chartboost.showInterstitial Default").Length);
		string left = Play(PreviewWithAd, "wait 29.5", "prefs", "wait 0.6");
		InOrder(left, "Chartboost.showInterstitial Default: displayed", "VersionCode", "-- scene level1");
	}
}
