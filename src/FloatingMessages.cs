/*
 * Short-lived UI text that starts at its parent's centre and rises by speed units per second while
 * fading. It destroys itself after lifeTime seconds. It keeps the Text's starting colour and
 * changes only alpha, which falls by 1 per second.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class FloatingMessages : MonoBehaviour {
	public float speed = 100f;
	public float lifeTime = 2f;

	private RectTransform myRectTransform;
	private Text myText;
	private Color myColor;
	private float alpha = 1f;
	
	IEnumerator Start () {
		myRectTransform = GetComponent<RectTransform>();
		myRectTransform.localPosition = Vector3.zero;
		myText = GetComponent<Text>();
		myColor = myText.color;
		yield return new WaitForSeconds(lifeTime);
		Destroy(gameObject);
	}

	void Update () {
		Vector3 tempPos =  myRectTransform.localPosition;
		tempPos.y += Time.deltaTime * speed; 
		myRectTransform.localPosition =  tempPos;
		alpha -= Time.deltaTime;
		myColor.a = alpha;
		myText.color =  myColor;
	}
}
