/*
 * Swings a barrier about z in a timed loop: its target is -80 degrees for 7-9 s, then 0 for 10-14
 * s, then -80 again before repeating. Update eases toward the current target each frame. The loop
 * starts here only if the parent is active, or later through _startRotation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Barrier_ : MonoBehaviour {
    Quaternion rotation= Quaternion.Euler(0f,0f,-80f);
	// Use this for initialization
	void Start () {
		if(gameObject.transform.parent.gameObject.activeSelf){
            StartCoroutine(targetRotation());
        }else{
            return;
        }
	}
    IEnumerator targetRotation(){
        // Random.Range with ints excludes the maximum, so these waits are whole seconds from 7 to
        // 9.
        yield return new WaitForSeconds(UnityEngine.Random.Range(7,10));
        rotation= Quaternion.Euler(0f,0f,0f);
        yield return new WaitForSeconds(UnityEngine.Random.Range(10,15));
       
        rotation=Quaternion.Euler(0f,0f,-80f);
        yield return new WaitForSeconds(UnityEngine.Random.Range(7,10));
        StartCoroutine(targetRotation());
    }
    public void _startRotation(){
        StartCoroutine(targetRotation());
    }
	// Update is called once per frame
	void Update () {
		transform.localRotation= Quaternion.Lerp(transform.localRotation,rotation,Time.deltaTime*0.5f);
	}
}
