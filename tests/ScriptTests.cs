using System;
using System.IO;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Rules that no player's commands can reach, run on the scripts' objects as a scene holds them.
public class ScriptTests
{
	// A balance saved with a checksum that does not match is reset to 0; a matching one is kept.
	[Fact]
	public void BalanceWithWrongChecksumIsReset()
	{
		Assert.Equal(0, Load(500, Utilities.Md5Sum("499")));
		Assert.Equal(500, Load(500, Utilities.Md5Sum("500")));
	}

	static int Load(int money, string checksum)
	{
		PlayerPrefs.SetInt("money", money);
		PlayerPrefs.SetString(Utilities.moneyVerifyField, checksum);
		GameObject main = new GameObject("MAIN");
		main.AddComponent<GarageGUIController>().moneyTxt = new GameObject("Money").AddComponent<Text>();
		PlayerMoney playerMoney = main.AddComponent<PlayerMoney>();
		Host.Frame();
		UnityEngine.Object.DestroyImmediate(main);
		return playerMoney.GetMoney();
	}

	// Three failed loads of the menu's interstitial move the turn on; failures elsewhere don't count.
	[Fact]
	public void ThreeFailedMenuLoadsMoveTheTurnOn()
	{
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		AdsManager ads = new GameObject("AdsManager").AddComponent<AdsManager>();
		ads.adcolonyAppId_GP = "app";
		ads.adcolonyZone_GP = "zone";
		ads.unityadsGameId = "game";
		ads.adsInMainMenu = true;
		Host.Frame();
		Host.Frame();
		Fail(CBLocation.Default, 3);
		Fail(CBLocation.MainMenu, 2);
		ads.ShowAds(Location.MainMenu);
		Host.Frame();
		Fail(CBLocation.MainMenu, 3);
		ads.ShowAds(Location.MainMenu);
		Assert.EndsWith("AdColony.ShowVideoAd zone\nChartboost.showInterstitial Main Menu: none cached, caching one\n", printed.ToString());
	}

	static void Fail(CBLocation location, int times)
	{
		for (int i = 0; i < times; i++)
			Chartboost.didFailToLoadInterstitial(location, CBImpressionError.NoAdFound);
	}

	// Reading from prefs with no level saved, the loading scene loads the menu.
	[Fact]
	public void LoaderWithNoSavedLevelLoadsTheMenu()
	{
		string loaded = null;
		Host.sceneBuilder = name => loaded = name;
		GameObject loading = new GameObject("LevelLoader");
		loading.SetActive(false);
		LevelLoader loader = loading.AddComponent<LevelLoader>();
		loader.readLevelFromPrefs = true;
		loader.waitDelayForAds = 0;
		loading.SetActive(true);
		Host.Frame();
		Assert.Equal("menu", loaded);
	}

	// An out-of-range control type, saved or chosen, falls back to the G-sensor.
	[Fact]
	public void OutOfRangeControlTypeFallsBackToTheGSensor()
	{
		PlayerPrefs.SetInt("ControlType", 7);
		GameObject select = new GameObject("SelectControl");
		select.SetActive(false);
		ToggleControls controls = select.AddComponent<ToggleControls>();
		controls.toggleGSensor = new GameObject("ToggleGSensor").AddComponent<Toggle>().gameObject;
		controls.toggleArrows = new GameObject("ToggleArrows").AddComponent<Toggle>().gameObject;
		controls.toggleWheel = new GameObject("ToggleWheel").AddComponent<Toggle>().gameObject;
		select.SetActive(true);
		Assert.True(controls.toggleGSensor.GetComponent<Toggle>().isOn);
		controls.OnSelectControls(1);
		controls.OnSelectControls(5);
		Assert.Equal(0, PlayerPrefs.GetInt("ControlType"));
	}
}
