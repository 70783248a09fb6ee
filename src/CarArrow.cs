/*
 * Holds this object offsetY above a target each physics step and copies the target's rotation. The
 * target defaults to the Player-tagged object, and the offset is fixed in Start.
 */
using UnityEngine;

public class CarArrow : MonoBehaviour {
	public Transform target;
	private Transform myTransform;
	private Vector3 offset;
	public float offsetY = 20f;
	
	void Start () {
		myTransform = transform;
		offset = new Vector3(0, offsetY, 0);
		if(!target) {
			target = GameObject.FindGameObjectWithTag("Player").transform;
		}
	}

	public void SetTarget(Transform _target) {
		target = _target;
	}

	void FixedUpdate () {
		myTransform.position = target.position + offset;
		myTransform.rotation = target.rotation;
	}
}
