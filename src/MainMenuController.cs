/*
 * Main menu buttons. Each one loads the scene named in its inspector field, asks AdsManager for an
 * ad at Location.MoreGames, or opens a store or social page with Application.OpenURL. An empty
 * link field only writes a log message. OnBtnOptions swaps the menu panel for the options panel.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour
{
	public GameObject menuGUI;
	public GameObject optionsGUI;
	
	public string playLevel;
	public string freeRideLevel;
	public string garageLevel;
	public string exitLevel;
	
	// google play game link
	public string bundleIdentifier;
	
	// social network link
	public string vkLink;
	public string fbLink;
	
	//buttons pressed
	public void OnBtnPlay()
	{
		Application.LoadLevel(playLevel);
	}
	
	public void OnBtnMore()
	{
		// call interstitial ad
		if(AdsManager.Instance)
			AdsManager.Instance.ShowAds(Location.MoreGames);
	}
	
	public void OnBtnRate()
	{
		if(bundleIdentifier != string.Empty && !bundleIdentifier.Equals(string.Empty))
		{
			// Builds the store page address from the bundle identifier.
			string link = "https://play.google.com/store/apps/details?id=" + bundleIdentifier;
			Application.OpenURL(link);
		}
		else
		{
			Debug.Log("Google Play Game Link not defined");
		}
	}
	
	public void OnBtnGarage()
	{
		Application.LoadLevel(garageLevel);
	}
	
	public void OnBtnExit()
	{
		Application.LoadLevel(exitLevel);
	}
	
	public void OnBtnFreeRide()
	{
		Application.LoadLevel(freeRideLevel);
	}
	
	public void OnBtnOptions(bool active)
	{
		// true shows the options and hides the menu. false does the reverse.
		menuGUI.SetActive(!active);
		optionsGUI.SetActive(active);
	}
	
	public void OnBtnVk()
	{
		if(vkLink != string.Empty && !vkLink.Equals(string.Empty))
		{
			Application.OpenURL(vkLink);
		}
		else
		{
			Debug.Log("VK Link not defined");
		}
	}
	
	public void OnBtnFb()
	{
		if(fbLink != string.Empty && !fbLink.Equals(string.Empty))
		{
			Application.OpenURL(fbLink);
		}
		else
		{
			Debug.Log("FB Link not defined");
		}
	}
}
