/*
 * Data-only component holding a car's locked flag and price.
 */
using UnityEngine;

public class CarLocked : MonoBehaviour {
	public bool carLocked;
	public int carPrice;
}
