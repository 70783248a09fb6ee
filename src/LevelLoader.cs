/*
 * Loading scene. After waitDelayForAds seconds it loads levelName, or with readLevelFromPrefs the
 * scene saved as "playerLevel", or "menu" when that key is missing. WaitAds(true) cancels the
 * pending load and starts a 30-second fallback counted in Update. WaitAds(false) schedules the
 * load 2.1 seconds later.
 */
using UnityEngine;

public class LevelLoader : MonoBehaviour
{
	public bool readLevelFromPrefs;
	public string levelName;
	
	public float waitDelayForAds = 5f;
	
	void Start()
	{
		LoadLevelWithDelay(waitDelayForAds);
	}
	
	//load from menu
	private void LoadLevel()
	{
		if(!readLevelFromPrefs)
		   Application.LoadLevel(levelName);
		else
		{
			levelName = "menu";
			if(PlayerPrefs.HasKey("playerLevel"))
				levelName = PlayerPrefs.GetString("playerLevel");
			
			Application.LoadLevel(levelName);
		}
	}
	
	//load and pause from loading when ads wait
	private bool isEmergencyLoadGame;
	private float emergencyLoadGameDelay;
	
	public void WaitAds(bool wait)
	{
		if(wait)
		{
			isEmergencyLoadGame = true;
			// Counted down in Update. This is the longest the scene waits for the ad before
			// loading anyway.
			emergencyLoadGameDelay = 30f;
			CancelInvoke("LoadLevel");
		}
		else LoadLevelWithDelay(2.1f);
	}
	
	private void LoadLevelWithDelay(float delay)
	{
		Invoke("LoadLevel",delay);
	}
	
	void Update()
	{
		if(isEmergencyLoadGame)
		{
			emergencyLoadGameDelay -= Time.deltaTime;
			// The 30 seconds fall by each frame's deltaTime, and the first frame below zero loads
			// the level once.
			if(emergencyLoadGameDelay < 0)
			{
				isEmergencyLoadGame = false;
				LoadLevel();
			}
		}
	}
}
