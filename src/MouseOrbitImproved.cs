/*
 * Orbits this camera around target. The yaw x turns on its own each frame until touch input is
 * seen, and it resumes delay seconds after the last touch. One-finger drags change yaw and pitch,
 * and two-finger pinches change distance. Each frame the pitch is clamped to yMinLimit..yMaxLimit.
 * The camera then sits distance units behind target along that rotation, looking at it.
 */
using UnityEngine;

public class MouseOrbitImproved : MonoBehaviour
{
	public Transform target;
	public float distance = 1.5f;
	public int cameraSpeed = 5;
	public float xSpeed = 175f;
	public float ySpeed = 75f;
	
	public int yMinLimit = 10;
	public int yMaxLimit = 80;
	
	public float minDistance = .5f;
	public float maxDistance = 1.5f;

	/// <summary>
	/// Seconds without touch input before auto-rotation resumes.
	/// </summary>
	private float delay = 5f;
	private Transform myTransform;
	private float startTime;
	private float endTime;
	private bool isManualRotate;
	
	public bool useTouch;
	public float pinchSpeed;
	private Touch touch;
	private float lastDist;
	private float curDist;
	
	public int yStart;
	private float x;
	private float y;
	
	void Awake()
	{
		myTransform = transform;
	}

	void Start()
	{
		Vector3 angles = transform.eulerAngles;
		// Starts from the camera's current orientation: yaw from y and pitch from x.
		x = angles.y;
		y = angles.x;

		// Freezing stops physics from turning the camera.
		if (rigidbody)
		{
			rigidbody.freezeRotation = true;
		}
	}

	void Update()
	{
		// Auto-rotation adds a fixed amount per frame, not per second. At xSpeed 175 that is 0.35
		// degrees per frame.
		if (target && camera)
		{
			//auto rotate
			if(!isManualRotate)
				x += xSpeed * 0.002f;
			
			else
			{
				// startTime starts at timeSinceLevelLoad and grows by deltaTime, so it passes
				// endTime delay seconds after the last ManualRotate.
				startTime += Time.deltaTime;
				if(startTime > endTime)
					isManualRotate = false;
			}
			
			//manual rotate
			if(Input.touchCount == 1)
			{
				if (Input.GetTouch(0).phase == TouchPhase.Moved)
				{
					if(useTouch)
					{
						touch = Input.GetTouch(0);
						
						// Example: a 10-pixel horizontal drag adds 10 × 175 × 0.02 = 35 degrees of
						// yaw.
						x += touch.deltaPosition.x * xSpeed * 0.02f;
						y -= touch.deltaPosition.y * ySpeed * 0.02f;
						
						ManualRotate();
					}
				}
			}
			
			if(Input.touchCount > 1)
			{
				if(Input.GetTouch(0).phase == TouchPhase.Moved || 
				   Input.GetTouch(1).phase == TouchPhase.Moved)
				{
					if(useTouch)
					{
						Touch t0 = Input.GetTouch(0);
						Touch t1 = Input.GetTouch(1);
						
						// Spreading the fingers moves the camera away and pinching moves it
						// closer, within minDistance and maxDistance. The change is the length of the
						// difference between the two finger deltas, times pinchSpeed/10.
						curDist = Vector2.Distance(t0.position, t1.position);
						
						if(curDist > lastDist)
							distance += Vector2.Distance(t0.deltaPosition, t1.deltaPosition) * pinchSpeed / 10f;
						else
							distance -= Vector2.Distance(t0.deltaPosition, t1.deltaPosition) * pinchSpeed / 10f;
						distance = Mathf.Clamp(distance, minDistance, maxDistance);
						
						// lastDist changes only during pinches, so the next pinch compares against
						// the last one's distance, or 0 at first.
						lastDist = curDist;
						
						ManualRotate();
					}
				}
			}
			
			// Pitch is wrapped and clamped before use. With the defaults it stays between 10 and
			// 80 degrees.
			y = ClampAngle(y, yMinLimit, yMaxLimit);

			Quaternion rotation = Quaternion.Euler(y, x, 0);
			Vector3 negDistance = new Vector3(0.0f, 0.0f, -distance);
			// Example: y = 0, x = 0 and distance 1.5 give target.position + (0, 0, -1.5).
			Vector3 position = rotation * negDistance + target.position;

			myTransform.rotation = rotation;
			myTransform.position = position;
		}
	}
	
	private void ManualRotate()
	{
		isManualRotate = true;
		startTime = Time.timeSinceLevelLoad;
		endTime = Time.timeSinceLevelLoad + delay;
	}
	
	private static float ClampAngle(float angle, float min, float max)
	{
		// Wraps once by 360 and then clamps. Example: 370 becomes 10, which the 10..80 clamp keeps
		// at 10.
		if (angle < -360f)
			angle += 360f;
		if (angle > 360f)
			angle -= 360f;
		return Mathf.Clamp(angle, min, max);
	}
}
