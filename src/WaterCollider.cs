/*
 * Ends the game once when the Player-tagged object enters this trigger, by calling GameOver on the
 * GameController of the object tagged MAIN.
 */
using UnityEngine;

public class WaterCollider : MonoBehaviour
{
    private bool isTriggered = false; // предотвращает повторное срабатывание
	
    void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Player" && isTriggered == false)
		{
			GameObject controller = GameObject.FindGameObjectWithTag("MAIN");
			controller.GetComponent<GameController>().GameOver();
			isTriggered = true;
		}
	}
    
	void Update()
    {

    }
}
