using UnityEngine;

/// <summary>
/// Level: hands the chosen car to what follows it, the arrow and the cameras, and switches the
/// cameras in a loop.
/// </summary>
public class CameraController : MonoBehaviour
{
	public CarArrow arrow;
	// each camera follows the car with its own CarArrow
	public GameObject[] cameras;
	
	private int curCamIndex;
	
	void SetCar(GameObject car)
	{
		arrow.SetTarget(car.transform);
		
		foreach(GameObject cam in cameras)
			cam.GetComponent<CarArrow>().SetTarget(car.transform);
	}
	
	void ChangeCam()
	{
		curCamIndex++;
		
		if(curCamIndex == cameras.Length)
			curCamIndex = 0;
		
		foreach(GameObject cam in cameras)
			cam.SetActive(false);
		
		cameras[curCamIndex].SetActive(true);
	}
}
