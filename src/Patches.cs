/*
 * On start it calls Patch, which has an empty body, then saves versionCode in PlayerPrefs under
 * "VersionCode".
 */
using UnityEngine;

public class Patches : MonoBehaviour
{
	public int versionCode;
	
	void Start()
	{
		Patch();
		PlayerPrefs.SetInt("VersionCode", versionCode);
	}
	
	void Patch()
	{

	}
}
