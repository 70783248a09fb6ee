/*
 * Short-lived UI text that starts at its parent's centre, grows in scale while fading, and
 * destroys itself after lifeTime seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ExpandingMessages : MonoBehaviour {
	public Color color;
	public float speed = 100f;
	public float lifeTime = 2f;

	private RectTransform myRectTransform;
	private Text myText;
	
	IEnumerator Start () {
		myRectTransform = GetComponent<RectTransform>();
		myText = GetComponent<Text>();
		myRectTransform.localPosition = Vector3.zero;
		yield return new WaitForSeconds(lifeTime);
		Destroy(gameObject);
	}
	private float alpha = 1f;
	void Update () {
		myRectTransform.localScale =  new Vector3(myRectTransform.localScale.x + Time.deltaTime * speed, myRectTransform.localScale.y + Time.deltaTime * speed, myRectTransform.localScale.z + Time.deltaTime * speed);
		// Alpha drops 0.5 per second, so it reaches 0 at 2 seconds, matching the default lifeTime.
		// Scale grows by speed per second on each axis.
		alpha -= Time.deltaTime*0.5f;
		myText.color =  new Color (color.r,color.g,color.b, alpha);
	}
}
