/*
 * Level-select screen. Level.OnBtnLevel sends OnBtnLevelPressed here, and that hides every other
 * "LevelButton" object. It then slides the pressed button in local space to the origin at speed
 * units per second. On arrival it shows the loading label and loads that button's Level.levelName.
 */
using UnityEngine;

public class SelectLevelController : MonoBehaviour
{
	public GameObject loadingLbl;
	public GameObject selectLevelLbl;
	
	public float speed = 100.0f;
	
	private GameObject[] buttons;
	private Vector3 start;
	private Vector3 end = Vector3.zero;
	
	private bool isMoving;
	private float startTime = 0;
	private float journeyLength = 0;
	
	private GameObject pressedButton;
	
	void Start()
	{
		// Collected once, so only objects tagged at Start are hidden later.
		buttons = GameObject.FindGameObjectsWithTag("LevelButton");
	}
	
	void Update()
	{
		if(isMoving)
		{
			// Example: at 200 units from the origin and speed 100, the move takes 2 s.
			// Vector3.Lerp clamps past 1, so the equality test then holds.
			float distCovered = (Time.time - startTime) * speed;
			float fracJourney = distCovered / journeyLength;
			pressedButton.transform.localPosition = Vector3.Lerp(start, end, fracJourney);
			
			if(pressedButton.transform.localPosition == end)
			{
				isMoving = false;
				
				loadingLbl.SetActive(true);
				selectLevelLbl.SetActive(false);
				
				Application.LoadLevel(pressedButton.GetComponent<Level>().levelName);
			}
		}
	}
	
	void OnBtnLevelPressed(GameObject _pressedButton)
	{
		pressedButton = _pressedButton;
		
		foreach(GameObject button in buttons)
			if(pressedButton != button)
				button.SetActive(false);
		
		start = pressedButton.transform.localPosition;
		startTime = Time.time;
		journeyLength = Vector3.Distance(start, end);
		
		isMoving = true;
	}
}
