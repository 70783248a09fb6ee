// Stand-in for SWS (Simple Waypoint System)'s splineMove: moves its object along the waypoints the
// scene gives it, in a loop, at its speed.
using UnityEngine;

namespace SWS
{
	public class splineMove : MonoBehaviour
	{
		public Vector3[] waypoints;
		public float speed;
		int next;
		bool paused;

		void Update()
		{
			if (paused)
				return;
			Vector3 way = waypoints[next] - transform.position;
			float step = speed * Time.deltaTime;
			if (way.magnitude <= step)
			{
				transform.position = waypoints[next];
				next = (next + 1) % waypoints.Length;
			}
			else
				transform.position = transform.position + way.normalized * step;
		}

		// Stops, and goes on by itself after the given seconds.
		public void Pause(float seconds)
		{
			paused = true;
			Invoke("Resume", seconds);
		}

		public void Resume()
		{
			CancelInvoke("Resume");
			paused = false;
		}
	}
}
