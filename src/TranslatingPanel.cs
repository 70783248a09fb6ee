using UnityEngine;
using System.Collections;

// производит плавное перемещение объекта, с помощью интерполяции
// при выводе на экран окно плавно опускается вниз
// при скрытии же - окно плавно смещается вверх и после останавливается
public class TranslatingPanel : MonoBehaviour {
    
    public float translateSpeed; // скорость перемещения окна
    public float delayBeforeHide; // задержка перед скрытием
    private Transform myTrans; // кэшированный transform
    
    private bool isMoving; // флаг, двигается ли сейчас объект
    public float speed = 100.0f; // скорость интерполяции
    private float startTime;
    
    private Vector3 start = new Vector3(0, 60, 0);
    private Vector3 end = Vector3.zero;
    private float journeyLength;
    
	void Start()
	{
        myTrans = transform;
    }
    
    void Update() 
    {
        if (isMoving)
        {
            // расчет прогресса переноса
            float distCovered = (Time.time - startTime) * speed;
            float fracJourney = distCovered / journeyLength;

            // Set our position as a fraction of the distance between the markers.
            myTrans.localPosition = Vector3.Lerp(start, end, fracJourney);
            
            // если объект достиг точки назначения, то останавливаем интерполяцию координат
            if (myTrans.localPosition == end)
			{
				isMoving = false;
			}
        }
    }

    public void Show(bool show)
    {
        if (show) // открытие окна
        {
            start = myTrans.localPosition;
            startTime = Time.time;

            // This overwrites the start just read, so opening always slides from (0,60,0) to zero
            // whatever the current position.
            start = new Vector3(0, 60, 0);
            end = Vector3.zero;

            journeyLength = Vector3.Distance(start, end);
            isMoving = true;
        }
        else // закрытия окна
        {
            StartCoroutine("HudRaceSetInactive");
            
            // перемещение окна вверх выполняется корутиной после задержки
        }
    }

    IEnumerator HudRaceSetInactive()
    {
        // Hiding waits delayBeforeHide seconds, then slides from zero up to (0,60,0).
        yield return new WaitForSeconds(delayBeforeHide);

        start = myTrans.localPosition;
        startTime = Time.time;

        end = new Vector3(0, 60, 0);
        start = Vector3.zero;

        journeyLength = Vector3.Distance(start, end);
        isMoving = true;
    }
}
