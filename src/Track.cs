using UnityEngine;

public enum CheckpointType {ChooseRace, StartLine, Checkpoint, FinishLine};

// контролює поведінку траси та вказує всю необхідну інформацію
public class Track : MonoBehaviour
{
	public int trackNum; // номер цієї траси
	public Sprite image; // картинка траси
	public Transform startPoint; // координати точки, початку траси
	
	public float timeToWin; // час на проходження траси
	public int rewardForCheckpoint; // нагорода за чекпоінт
	public int rewardForWin; // нагорода за перемогу
		
	public Transform checkpoints; // координати точок проходження чекпоинтів
	public SpriteRenderer completedCheckIcon; // іконка пройденої траси
	
	public bool withoutBrief; // без екрану інструкцій
	public bool hideAfterCompleted; // вимкнути точку старту після проходження траси

    void Start()
    {
        // Checkpoints stay inactive until something else enables them.
        if (checkpoints) checkpoints.gameObject.SetActive(false);
        
        if (completedCheckIcon)
		{
			// A track counts as completed only when Track plus trackNum holds 1; this runs only if
			// completedCheckIcon is set, so hideAfterCompleted needs an icon.
			if (PlayerPrefs.HasKey("Track"+trackNum) && PlayerPrefs.GetInt("Track"+trackNum) == 1) 
			{
				completedCheckIcon.enabled = true;
				if (hideAfterCompleted) startPoint.gameObject.SetActive(false);
			}
			else
			{
				completedCheckIcon.enabled = false;
			}
		}
    }
    
    void Update()
    {
        
    }
}
