/*
 * Lowers a parking stopper: it starts at 0 degrees, and after _startRotation it waits 4-5 whole
 * seconds, then sets a -80 degree z target once, which Update eases toward every frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ParkingStoper : MonoBehaviour {

    Quaternion rotation= Quaternion.Euler(0f,0f,0f);
	void Start () {
		
	}
	
	IEnumerator targetRotation(){
        yield return new WaitForSeconds(UnityEngine.Random.Range(4,6));
        rotation= Quaternion.Euler(0f,0f,-80f);
    }
    public void _startRotation(){
        StartCoroutine(targetRotation());
    }
	void Update () {
		transform.localRotation= Quaternion.Lerp(transform.localRotation,rotation,Time.deltaTime*0.5f);
	}
}
