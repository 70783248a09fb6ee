/*
 * Counts the Checkpoint children of this object and hides the finish line until every checkpoint
 * has been passed. It sends progress text to the GUI and to GameController. The child markers call
 * the Triggered methods by SendMessage, so those method names must stay unchanged.
 */
using UnityEngine;

public class Checkpoints : MonoBehaviour {
	private int checkpointsCount;
	private int allCheckpointsCount;
	private int curCheckpointsIndex;
	private GameObject finish;
	private GameController gameCtrl;
	private GUIController guiCtrl;
	
	void Start () {
		GameObject main = GameObject.FindGameObjectWithTag("MAIN");
		gameCtrl = main.GetComponent<GameController>();
		guiCtrl = main.GetComponent<GUIController>();
	}
	
	public void RecalcCpCount() {
		checkpointsCount = 0;
		curCheckpointsIndex = 0;
		foreach(Transform checkpoint in transform) {
			if(checkpoint.gameObject.GetComponent<Checkpoint>()) {
				if(checkpoint.gameObject.GetComponent<Checkpoint>().checkpointType == CheckpointType.Checkpoint) {
					checkpointsCount++;
				}
				else if (checkpoint.gameObject.GetComponent<Checkpoint>().checkpointType == CheckpointType.FinishLine) {
					finish = checkpoint.gameObject;
					finish.SetActive(false);
				}
			}
		}
		// The finish line counts as one more step. With 4 checkpoints the counter reads 0 /5,
		// passes reach 4 /5, and the finish reports 5 /5.
		allCheckpointsCount = checkpointsCount + 1;
		guiCtrl.ShowCPCounter(curCheckpointsIndex + " /" + allCheckpointsCount);
	}
	
	void StartLineTriggered() {		
		RecalcCpCount();
		gameCtrl.StartTimer();
	}
	
	void CheckpointTriggered() {
		checkpointsCount--;
		gameCtrl.CheckpointTriggered((++curCheckpointsIndex) + " /" + allCheckpointsCount);
		if(checkpointsCount == 0) {
			finish.SetActive(true);
		}
	}
	
	void FinishLineTriggered() {
		gameCtrl.FinishLineTriggered((++curCheckpointsIndex) + " /" + allCheckpointsCount);
		gameObject.SetActive(false);
	}
}
