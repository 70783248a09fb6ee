using UnityEngine;

//Якщо встановлено одночасно SaveTime та StartTimer, то в такому разі StartTimer запустить 
//саме таймер, а SaveTime вже зупинить. В реальному застосуванні такого бути не повинно.
public class Timer : MonoBehaviour
{
	private float timeToWin;
	public bool testMode; // якщо відмічено в тестовому режимі, то таймер спрашивает, сколько времени прошло с начала загрузки сцены
	public string preface = "Time: "; // строка перед значением времени
	public string timeFormat = "00.00"; // формат числа секунд
	
	private float timeLeft; // скільки часу залишилося
	private bool isSaveTime; // зберегти стан? зупинка таймеру
	private bool startTimer; // запустити таймер?
	
	private bool msgSend;
	private int send; // оновлення тексту таймера кожного 3-го кадру
	
	private GUIController guiCtrl;
	
	void Start()
	{
		guiCtrl = GetComponent<GUIController>();
	}
	
	// встановити час
	public void SetTime(float time)
	{
		timeToWin = time;
	}
	
	// повернути решту часу
	public float GetTime()
	{
		return timeLeft;
	}
	
	// якщо з якоїсь причини треба призупинити таймер
	public void SaveTime()
	{
		isSaveTime = true;
	}
	
	// запустити таймер
	public void StartTimer()
	{
		startTimer = true;
		timeLeft = timeToWin;
		isSaveTime = false; // можна не вказувати, але інакше при збереженні статусу гри час залишиться збереженим
		msgSend = false;
	}
	
	// час подовжується на вказану кількість секунд
	public void AddTimer(float _timeToWin)
	{
		// This can push an expired timer back above zero, but TimeIsOut is not sent again until
		// StartTimer.
		timeLeft += _timeToWin;
	}
	
	/// <summary>
	/// Text refreshes every third frame and the timeout check only runs on those frames, so
	/// TimeIsOut can arrive up to two frames after time reaches zero.
	/// </summary>
	void Update()
	{
		send++;
		if (testMode == false)
		{
			if (startTimer)
			{
				if (isSaveTime == false) 
				{
					timeLeft -= Time.deltaTime; // відлік часу зі швидкістю реального часу не залежно від частоти оновлення кадрів
				}
				
				if (timeLeft > 0)
				{
					if (send == 3)
					{
						send = 0;
						guiCtrl.ShowTimer(preface + timeLeft.ToString(timeFormat));
					}
				}
				else if (send == 3)
				{
					send = 0;
					guiCtrl.ShowTimer(Strings.timeIsOut);
					// msgSend limits TimeIsOut to once per StartTimer call; SendMessage reaches
					// every component on this object.
					if (msgSend == false)
					{
						SendMessage("TimeIsOut");
						msgSend = true;
					}
				}
			}
			else if (send == 3)
			{
				send = 0;
				guiCtrl.ShowTimer(preface + timeToWin.ToString(timeFormat)); // пропуск первых пары кадров до вызова startTimer
			}
		}
		else if (send == 3)
		{
			send = 0;
			guiCtrl.ShowTimer(preface + Time.timeSinceLevelLoad.ToString(timeFormat));
		}
	}
}
