/*
 * A button on the level-select screen. If isLocked is set, the level opens only when PlayerPrefs
 * holds openingLevelName + "Complete" equal to 1, which GameController.PlayerWin writes. Start
 * then shows or hides children named "Lock" and sets whether the Button responds. Pressing sends
 * OnBtnLevelPressed to the object tagged "MAIN".
 */
using UnityEngine;

public class Level : MonoBehaviour
{
	public string levelName;
	
	//locked mission
	public bool isLocked;
	public string openingLevelName;
	
	void Start()
	{
		if(isLocked)
		{
			int complete = 0;
			if(PlayerPrefs.HasKey(openingLevelName + "Complete"))
				complete = PlayerPrefs.GetInt(openingLevelName + "Complete");
			
			if(complete == 1)
				isLocked = false;
			else isLocked = true;
		}
		
		// Only direct children named exactly "Lock" are toggled.
		foreach(Transform child in transform)
			if(child.gameObject.name == "Lock")
				child.gameObject.SetActive(isLocked);
		
		GetComponent<UnityEngine.UI.Button>().interactable = !isLocked;
	}
	
	public void OnBtnLevel()
	{
		GameObject
		.FindGameObjectWithTag("MAIN")
		.SendMessage("OnBtnLevelPressed",this.gameObject);
	}
}
