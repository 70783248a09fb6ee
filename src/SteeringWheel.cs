using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// On-screen steering wheel: a finger dragged across it turns it up to maxAngle either way, and let
/// go it turns back to the middle.
/// </summary>
public class SteeringWheel : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
	public float maxAngle = 200f;
	public float releaseSpeed = 400f;
	
	private float angle;
	private bool pressed;
	
	void Update()
	{
		if(!pressed)
			angle = Mathf.MoveTowards(angle, 0f, releaseSpeed * Time.deltaTime);
		
		transform.localRotation = Quaternion.Euler(0, 0, -angle);
	}
	
	public void OnPointerDown(PointerEventData eventData)
	{
		pressed = true;
	}
	
	public void OnDrag(PointerEventData eventData)
	{
		// A pixel of sideways drag turns the wheel one degree; dragging right turns it right.
		angle = Mathf.Clamp(angle + eventData.delta.x, -maxAngle, maxAngle);
	}
	
	public void OnPointerUp(PointerEventData eventData)
	{
		pressed = false;
	}
	
	//from -1 (full left) to 1 (full right)
	public float GetInput()
	{
		return angle / maxAngle;
	}
	
	public float GetAngle()
	{
		return angle;
	}
	
	public bool isPressed()
	{
		return pressed;
	}
}
