/*
 * Blinks the assigned object by switching its material colour between two tints every half second,
 * one full cycle per second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class blinkparking : MonoBehaviour {
    public GameObject go;
    ParkingTrigger parking;
    void Start () {
        parking = (ParkingTrigger)FindObjectOfType (typeof (ParkingTrigger));
        StartCoroutine (blink ());
    }

    // Update is called once per frame
    void Update () { }

    IEnumerator blink () {
        Debug.Log ("blink");
        go.GetComponent<Renderer> ().material.color = new Color32 (125, 255, 180, 255);
        yield return new WaitForSeconds (0.5f);
        go.GetComponent<Renderer> ().material.color = new Color32 (125, 255, 255, 255);
        yield return new WaitForSeconds (0.5f);
        // Each pass starts a fresh coroutine, so blinking repeats until this object is deactivated
        // or destroyed.
        StartCoroutine (blink ());
    }
}
