/*
 * Gives the object's material a random opaque colour through _CarColor each time it is enabled.
 */
using UnityEngine;

//рандомний колір машин трафіка
public class TrafficAuto : MonoBehaviour {
    void OnEnable()
    {
        Color randomCol = new Color(Random.Range(0.0f, 1.0f), Random.Range(0.0f, 1.0f), Random.Range(0.0f, 1.0f), 1.0f);
        GetComponent<Renderer>().material.SetColor("_CarColor", randomCol);
    }
}
