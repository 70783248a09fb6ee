/*
 * A serializable holder of a UI Text and two strings, value_en and value_ru, editable in the
 * inspector.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class TextVars
{
	[SerializeField]
	public Text txt;
	[SerializeField]
	public string value_en;
	[SerializeField]
	public string value_ru;
}
