/*
 * Turns the object every frame toward the object tagged Player; using its own height keeps it
 * upright, rotating only around the vertical axis.
 */
using UnityEngine;

public class Trees : MonoBehaviour 
{
	
	private Transform player;
	private Transform myTransform;

	void Start ()
	{
		player = GameObject.FindGameObjectWithTag("Player").transform;
		myTransform = transform;
	}

	void Update ()
	{
		Vector3 relativePos = new Vector3(player.position.x, myTransform.position.y, player.position.z);
		myTransform.LookAt(relativePos);
	}
}
