/*
 * Runs one driving scene. On wake it activates the car saved as selected at the start point, and
 * it shows or hides the bridge rocks from a saved flag. A race goes ChooseRaceTriggered, then
 * StartRace, then StartTimer, then checkpoints, and ends in FinishLineTriggered or TimeIsOut.
 * ChooseRaceTriggered copies the track's start point, time limit and rewards. Pause, brief and
 * game over freeze play by setting Time.timeScale to 1e-09 and pausing AudioListener. StartRace,
 * CancelRace, unpausing and the menu buttons set it back to 1. Results go to PlayerPrefs and coins
 * go through PlayerMoney.
 */
using UnityEngine;
using System.Collections;

public class GameController : MonoBehaviour
{
	/// <summary>
	/// Indexed by the number passed to ChooseRaceTriggered. The bridge check counts only the keys
	/// Track0 to Track2.
	/// </summary>
	public Track[] track;
	public Transform startPoint;
	/// <summary>
	/// These four values are overwritten from the chosen Track by ChooseRaceTriggered.
	/// </summary>
	public float timeToWin;
	public int rewardForCheckpoint;
	public int rewardForWin;
	public GameObject[] cars;
	public GameObject[] bridge;
	
	private bool isPause;
	private string loadingScene = "loading";
	private string menuScene = "menu";
	private Transform resetPoint;
	private GameObject curCar;
	private Transform lookAtPoint;
	/// <summary>
	/// Set by StartTimer and never cleared here. Checkpoint rewards and the win path both need it
	/// true.
	/// </summary>
	[HideInInspector]
	public bool timerStarted;
	private GUIController guiCtrl;
	private Timer timer;
	private PlayerMoney money;
	/// <summary>
	/// Set by ChooseRaceTriggered. StartRace, FinishLineTriggered, TimeIsOut and
	/// PlayerLoseCoroutine use it later.
	/// </summary>
	private int curTrackIndex;
	/// <summary>
	/// While true, ChooseRaceTriggered ignores calls. StartTimer sets it, and finishing or losing
	/// clears it.
	/// </summary>
	private bool isRace;
	private bool isGameOver;
	/// <summary>
	/// Keeps the "Bridge unlock" message to one showing per scene, and skips it when the bridge was
	/// already open on load.
	/// </summary>
	private bool bridgesAlreadyUnlocked;
	
	void Awake()
	{
		// LoadCar uses no cached component, so it can run before the GetComponent lines below.
		LoadCar();
		UnlockBridge();
		guiCtrl = GetComponent<GUIController>();
		timer = GetComponent<Timer>();
		money = GetComponent<PlayerMoney>();
	}
	
	void Update()
	{
		// Escape is ignored after GameOver, so the game-over screen cannot be toggled away, and while
		// the brief holds the game.
		if(Input.GetKeyDown(KeyCode.Escape) && !isGameOver && !guiCtrl.briefing.activeSelf)
			SetPause ();
	}
	
	public void SetPause()
	{
		isPause = !isPause;
		AudioListener.pause = isPause;
		guiCtrl.Pause(isPause);
		
		// 1e-09 is the same near-zero scale every freeze here uses, and 1 restores normal speed.
		if(isPause)
			Time.timeScale = 1e-09f;
		else Time.timeScale = 1f;
	}
	
	void LoadCar()
	{
		int index = 0;
		// A missing key leaves index 0, the first car.
		if(PlayerPrefs.HasKey("SelectedCarIndex"))
			index = PlayerPrefs.GetInt("SelectedCarIndex");
		
		// Deactivating every car first leaves exactly the chosen one active.
		foreach(GameObject car in cars)
			car.SetActive(false);
		
		curCar = cars[index];
		curCar.SetActive(true);
		curCar.transform.position = startPoint.position;
		curCar.transform.rotation = startPoint.rotation;
		SetResetPoint(startPoint);
		// Delivered to every component on this GameObject that has a SetCar method.
		SendMessage("SetCar", curCar);
	}
	
	//open bridge
	void UnlockBridge()
	{
		int bridgeUnlocked = 0;
		if(PlayerPrefs.HasKey("UnlockBridge"))
			bridgeUnlocked = PlayerPrefs.GetInt("UnlockBridge");
		
		// 0, or a missing key, leaves the rocks shown. Any other value hides them and marks the
		// bridge as already open.
		if(bridgeUnlocked == 0)
		{
			foreach(GameObject rock in bridge)
				rock.gameObject.SetActive(true);
		}
		else
		{
			foreach(GameObject rock in bridge)
				rock.gameObject.SetActive(false);
			bridgesAlreadyUnlocked = true;
		}
	}
	
	//for reset car position
	public void SetResetPoint(Transform point)
	{
		resetPoint = point;
	}
	
	public void ChooseRaceTriggered(int num)
	{
		if(!isRace)
		{
			curTrackIndex = num;
			Time.timeScale = 1e-09f;
			AudioListener.pause = true;
			
			// Takes the Track component on that element's GameObject.
			Track track_tmp = track[num].GetComponent<Track>();
			
			startPoint = track_tmp.startPoint;
			timeToWin = track_tmp.timeToWin;
			
			rewardForCheckpoint = track_tmp.rewardForCheckpoint;
			rewardForWin = track_tmp.rewardForWin;
			
			// With a brief, play stays frozen until StartRace or CancelRace is called.
			if(!track_tmp.withoutBrief)
			{
				guiCtrl.ShowBrief(true);
				guiCtrl.SetBriefPic(track_tmp.image);
			}
			else StartRace();
		}
	}
	
	public void StartTimer()
	{
		// Setting isRace here makes ChooseRaceTriggered ignore new race triggers until the race
		// ends.
		isRace = true;
		guiCtrl.SetRaceHud(isRace);
		timerStarted = true;
		timer.StartTimer();
		guiCtrl.ShowExpandingMessage(Strings.go);
	}
	
	public void CheckpointTriggered(string msg)
	{
		// A checkpoint passed before the timer starts pays nothing.
		if(timerStarted)
		{
			money.AddMoney(rewardForCheckpoint,false);
			guiCtrl.ShowFloatingMessage("+" + rewardForCheckpoint);
			guiCtrl.ShowCPCounter (msg);
		}
	}
	
	//finish race
	public void FinishLineTriggered(string msg)
	{
		// The stored value is 1, but the bridge count below only tests whether the key exists.
		PlayerPrefs.SetInt("Track" + curTrackIndex, 1);
		
		Track track_tmp = track[curTrackIndex].GetComponent<Track>();
		
		// Re-enables the start point so the race can be run again, unless the track hides it once
		// completed.
		track_tmp.startPoint.gameObject.SetActive(true);
		track_tmp.completedCheckIcon.enabled = true;
		if(track_tmp.hideAfterCompleted)
		   track_tmp.startPoint.gameObject.SetActive(false);
		
		isRace = false;
		guiCtrl.SetRaceHud(isRace);
		
		// The reward needs time left. The track is still marked finished above even without it.
		if(timerStarted && timer.GetTime() > 0)
		{
			timer.SaveTime();
			guiCtrl.ShowCPCounter (msg);
			StartCoroutine("PlayerWin");
		}
		
		//unlock bridge when all tracks are finished
		int finishedTrackCounter = 0;
		// Example: after tracks 0 and 2 are finished the count is 2 and nothing unlocks. Finishing
		// track 1 makes it 3.
		if(PlayerPrefs.HasKey("Track0"))
			finishedTrackCounter++;
		if(PlayerPrefs.HasKey("Track1"))
			finishedTrackCounter++;
		if(PlayerPrefs.HasKey("Track2"))
			finishedTrackCounter++;
		
		if(finishedTrackCounter == 3)
		{
			// Saved so that UnlockBridge hides the rocks on the next scene load.
			PlayerPrefs.SetInt("UnlockBridge", 1);
			foreach(GameObject rock in bridge)
				rock.gameObject.SetActive(false);
			
			if(!bridgesAlreadyUnlocked)
			{
				guiCtrl.ShowExpandingMessage("Bridge unlock");
				bridgesAlreadyUnlocked = true;
			}
		}
	}
	
	public void AddMoney(int _money)
	{
		money.AddMoney(_money,false);
	}
	
	private void TimeIsOut()
	{
		// Re-enables the start point so the failed track can be retried.
		track[curTrackIndex].GetComponent<Track>().startPoint.gameObject.SetActive(true);
		StartCoroutine("PlayerLoseCoroutine");
	}
	
	IEnumerator PlayerWin()
	{
		guiCtrl.WinMessage();
		
		money.AddMoney(rewardForWin,false);
		guiCtrl.ShowFloatingMessage("+" + rewardForWin);
		
		// Level.Start reads this key, via its openingLevelName, to unlock the levels that depend
		// on this scene.
		PlayerPrefs.SetInt(Application.loadedLevelName + "Complete", 1);
		
		yield return new WaitForSeconds(1f);
		// call interstitial ad
		if(AdsManager.Instance)
			AdsManager.Instance.ShowAds(Location.MissionEnd);
	}
	
	IEnumerator PlayerLoseCoroutine()
	{
		isRace = false;
		guiCtrl.SetRaceHud(isRace);
		// The lost track's checkpoints are hidden until StartRace shows them again.
		track[curTrackIndex].GetComponent<Track>().checkpoints.gameObject.SetActive(false);
		guiCtrl.LoseMessage();
		
		yield return new WaitForSeconds(1f);
		// call interstitial ad
		if(AdsManager.Instance)
			AdsManager.Instance.ShowAds(Location.MissionEnd);
	}
	
	//game over
	public void GameOver()
	{
		// isGameOver makes Update ignore Escape, so pause cannot be toggled over this screen.
		isGameOver = true;
		guiCtrl.GameOver();
		Time.timeScale = 1e-09f;
		AudioListener.pause = true;
	}
	
	IEnumerator GameOverCoroutine()
	{
		isGameOver = true;
		yield return new WaitForSeconds(1f);
		
		guiCtrl.GameOver();
		
		yield return new WaitForSeconds(2f);
		Time.timeScale = 1e-09f;
		AudioListener.pause = true;
	}
	
	//buttons pressed
	public void OnBtnRestart()
	{
		// Time.timeScale and AudioListener.pause are global and outlast a scene load, so they are
		// reset before loading.
		Time.timeScale = 1f;
		AudioListener.pause = false;
		
		// LevelLoader, with readLevelFromPrefs set, reads "playerLevel" in the loading scene and
		// reloads this scene.
		PlayerPrefs.SetString("playerLevel",Application.loadedLevelName);
		Application.LoadLevel(loadingScene);
	}
	
	public void OnBtnMenu()
	{
		Time.timeScale = 1f;
		AudioListener.pause = false;
		
		Application.LoadLevel(menuScene);
	}
	
	//for reset car in a drift mission
	public void SetLookAtPoint(Transform point)
	{
		lookAtPoint = point;
	}
	
	//for reset car in a race mission
	public void ResetCar()
	{
		curCar.transform.position = resetPoint.position;
		
		// The look target is flattened to the car's own height, so LookAt turns the car only
		// around the vertical axis.
		if(lookAtPoint)
		{
			Vector3 lookAtPos = new Vector3(lookAtPoint.transform.position.x,
			                                curCar.transform.position.y,
			                                lookAtPoint.transform.position.z);
			curCar.transform.LookAt(lookAtPos);
		}
		else
		{
			// Faces the reset point's right axis. A point whose right axis is world +x leaves the
			// car facing +x.
			curCar.transform.rotation = Quaternion.LookRotation(resetPoint.right);
		}
	}
	
	public void ChangeCamera()
	{
		SendMessage("ChangeCam");
	}
	
	public void StartRace()
	{
		Time.timeScale = 1f;
		AudioListener.pause = false;
		guiCtrl.ShowBrief(false);
		
		Track track_tmp = track[curTrackIndex].GetComponent<Track>();
		
		track_tmp.checkpoints.gameObject.SetActive(true);
		track_tmp.startPoint.gameObject.SetActive(false);
		
		timer.SetTime(timeToWin);
		
		// Stops the car and gives it the start rotation. Its position is left where it is.
		curCar.GetComponent<Rigidbody>().velocity = Vector3.zero;
		curCar.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		curCar.transform.rotation = startPoint.transform.rotation;
		
		// Later ResetCar calls return the car to this race's start point until a checkpoint
		// changes it.
		SetResetPoint(startPoint);
	}
	
	public void CancelRace()
	{
		// Only unfreezes and closes the brief. The track's checkpoints stay as they were.
		Time.timeScale = 1f;
		AudioListener.pause = false;
		guiCtrl.ShowBrief(false);
	}
}
