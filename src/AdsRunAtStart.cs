/*
 * On start, asks the ad manager, if one exists, to show ads for this object's location.
 */
using UnityEngine;

public class AdsRunAtStart : MonoBehaviour {
	public Location loc;

	void Start () {
		if (AdsManager.Instance) {
			AdsManager.Instance.ShowAds(loc);
		}
	}
}
