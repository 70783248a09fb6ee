/*
 * Turns the object around direction by speed degrees per second, only while its MeshRenderer is
 * enabled.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{
	public Vector3 direction = Vector3.right;
	public float speed;
	
	private Transform myTrans;
	private MeshRenderer mr;

	void Start()
	{
		myTrans = transform;
		mr = myTrans.GetComponent<MeshRenderer>();
	}

	void Update()
	{
		if(mr.enabled)
			myTrans.Rotate(direction, Time.deltaTime * speed);
	}
}
