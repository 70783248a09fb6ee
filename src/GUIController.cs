/*
 * Owns the in-game UI. It toggles the control, HUD, pause, briefing and game-over panels and
 * writes text into the message, checkpoint, timer and money labels. Timed effects run as
 * coroutines started by name, so a running one can be stopped by that name. Pause, ShowBrief and
 * SetControlType share controlGUICurrent, the control set the player chose.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GUIController : MonoBehaviour {
	public GameObject controlGUICommon;
	public GameObject controlGUI1;
	public GameObject controlGUI2;
	public GameObject controlGUI3;
	public GameObject selectControl;
	public GameObject pauseGUI;
	public GameObject gameOverGUI;
	public GameObject messagesGUI;
	public GameObject hudGUI;
	public GameObject cpCounter;
	public GameObject timer;
	public GameObject money;
	public GameObject hudFreeRide;
	public GameObject hudRace;
	public GameObject briefing;
	public GameObject messages;
	public GameObject restartBtn;
	public GameObject floatingMessages;
	public GameObject expandingMessages;

	private Text messagesTxt;
	private Text cpCounterTxt;
	private Text moneyTxt;
	private Text timerTxt;
	private GameObject controlGUICurrent;
	public bool isRace = false;
	
	/// <summary>
	/// Caching the labels in Awake lets other objects call the Show methods from their own Start.
	/// </summary>
	void Awake () {
		messagesTxt = messages.GetComponent<Text>();
		cpCounterTxt = cpCounter.GetComponent<Text>();
		moneyTxt = money.GetComponent<Text>();
		timerTxt = timer.GetComponent<Text>();
	}
	
	/// <summary>
	/// Pausing hides the playable UI and shows the pause panel. Resuming restores the chosen
	/// control set, or the selection panel if none was chosen, and restores the race HUD only when
	/// isRace is set.
	/// </summary>
	public void Pause(bool pause) {
		controlGUICommon.SetActive(!pause);
		if (controlGUICurrent) {
			controlGUICurrent.SetActive(!pause);
		}
		else {
			selectControl.SetActive(!pause);
		}
		if (isRace) {
			hudRace.SetActive(!pause);
		}
		pauseGUI.SetActive(pause);
		hudGUI.SetActive(!pause);
		messagesGUI.SetActive(!pause);
	}
	
	public void WinMessage() {
		StartCoroutine("WinMessageCoroutine");
	}
	
	IEnumerator WinMessageCoroutine() {
		messagesTxt.text = Strings.playerWin;
		messages.SetActive(true);
		yield return new WaitForSeconds(4f);
		messages.SetActive(false);
	}
	
	public void LoseMessage() {
		StartCoroutine("LoseMessageCoroutine");
	}

	/// <summary>
	/// The loss message hides after 4 seconds, while the game-over panel stays open.
	/// </summary>
	public void GameOver() {
		LoseMessage();
		gameOverGUI.SetActive(true);
	}
	
	IEnumerator LoseMessageCoroutine() {
		messagesTxt.text = Strings.playerLose;
		messages.SetActive(true);
		yield return new WaitForSeconds(4f);
		messages.SetActive(false);
	}
	
	public void PlayerReward(string message) {
		messagesTxt.text = message;
		// An earlier message's timer stops, so it cannot hide this one early.
		StopCoroutine("ShowAndHide");
		StartCoroutine("ShowAndHide");
	}
	
	IEnumerator ShowAndHide() {
		messages.SetActive(true);
		yield return new WaitForSeconds(2.5f);
		messages.SetActive(false);
	}

	/// <summary>
	/// Passing false to SetParent keeps the prefab's local layout under messagesGUI. The prefab's
	/// own script then moves the text and destroys it.
	/// </summary>
	public void ShowFloatingMessage(string msg) {
		GameObject obj = (GameObject)Instantiate(floatingMessages, Vector3.zero, Quaternion.identity);
		obj.transform.SetParent(messagesGUI.transform, false);
		obj.GetComponent<Text>().text = msg;
	}

	public void ShowExpandingMessage(string msg) {
		GameObject obj = (GameObject)Instantiate(expandingMessages, Vector3.zero, Quaternion.identity);
		obj.transform.SetParent(messagesGUI.transform, false);
		obj.GetComponent<Text>().text = msg;
	}
	
	public void ShowCPCounter(string message) {
		cpCounterTxt.text = message;
	}
	
	public void ShowTimer(string message) {
		timerTxt.text = message;
	}
	
	public void ShowMoney(string message) {
		moneyTxt.text = message;
	}
	
	public void ShowMoney(string message, Color clr) {
		moneyTxt.text = message;
		// A flash already running restores the colour seen at its start.
		if (!moneyTxt.color.Equals(clr))
			StartCoroutine("ChangeColor", clr);
	}
	
	IEnumerator ChangeColor(Color clr) {
		Color tmpColor = moneyTxt.color;
		moneyTxt.color = clr;
		yield return new WaitForSeconds(1f);
		moneyTxt.color = tmpColor;
	}
	
	/// <summary>
	/// Values 0, 1 and 2 select and show a control set and hide the selector. -1 reopens the
	/// selector without hiding or clearing the current set, and other values do nothing.
	/// </summary>
	void SetControlType(int type) {
		switch(type) {
			case 0: 
				controlGUICurrent = controlGUI1;
				controlGUICurrent.SetActive(true);
				selectControl.SetActive(false);
				break;
			case 1: 
				controlGUICurrent = controlGUI2;
				controlGUICurrent.SetActive(true);
				selectControl.SetActive(false);
				break;
			case 2: 
				controlGUICurrent = controlGUI3;
				controlGUICurrent.SetActive(true);
				selectControl.SetActive(false);
				break;
			case -1:
				selectControl.SetActive(true);
				break;
		}
	}
	
	void DisableWheel() {
		controlGUI3.SetActive(false);
	}

	/// <summary>
	/// Stores the flag that Pause checks, and asks the race HUD's TranslatingPanel to show or hide
	/// itself.
	/// </summary>
	public void SetRaceHud(bool _isRace) {
		isRace = _isRace;
		hudRace.GetComponent<TranslatingPanel>().Show(isRace);
	}

	/// <summary>
	/// Unlike Pause, this toggles controlGUICurrent without a check, so a control set must be
	/// chosen before it is called.
	/// </summary>
	public void ShowBrief(bool show) {
		briefing.SetActive(show);
		controlGUICommon.SetActive(!show);
		controlGUICurrent.SetActive(!show);
		hudGUI.SetActive(!show);
		messagesGUI.SetActive(!show);
	}

	/// <summary>
	/// Expects a child named Image under the briefing panel.
	/// </summary>
	public void SetBriefPic(Sprite pic) {
		briefing.transform.Find("Image").GetComponent<Image>().sprite = pic;
	}
}
