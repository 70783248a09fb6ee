/*
 * Trigger volume that reacts only to the Player-tagged object. Race-choice zones report their
 * track number to GameController. Start, checkpoint and finish markers message their parent, hide
 * their mesh and ignore further hits until re-enabled. Every player hit also moves the reset point
 * here.
 */
using UnityEngine;

public class Checkpoint : MonoBehaviour {
	public CheckpointType checkpointType;
	public int index = 0;
	[HideInInspector] public bool isTriggered = false;
	private Transform parent;
	private GameController gameCtrl;
	private MeshRenderer mr;
	
	void Start () {
		parent = transform.parent;
		GameObject main = GameObject.FindGameObjectWithTag("MAIN");
		gameCtrl = main.GetComponent<GameController>();
		mr = GetComponent<MeshRenderer>();
	}

	/// <summary>
	/// Re-arms the marker whenever it is activated. The mesh check covers the first enable, which
	/// runs before Start has cached the mesh.
	/// </summary>
	void OnEnable () {
		isTriggered = false;
		if(mr) {
			mr.enabled = true;
		}
	}
	
	void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag == "Player" && !isTriggered) {
			switch(checkpointType) {
				case CheckpointType.ChooseRace: 
					gameCtrl.ChooseRaceTriggered(parent.GetComponent<Track>().trackNum);
					break;
				case CheckpointType.StartLine: 
					parent.SendMessage("StartLineTriggered");
					mr.enabled = false;
					isTriggered = true;
					break;
				case CheckpointType.Checkpoint: 
					parent.SendMessage("CheckpointTriggered");
					mr.enabled = false;
					isTriggered = true;
					break;
				case CheckpointType.FinishLine: 
					parent.SendMessage("FinishLineTriggered");
					mr.enabled = false;
					isTriggered = true;
					break;
			}
			gameCtrl.SetResetPoint(transform);
		}
	}
}
