/*
 * Waits 3.5 seconds after Start, then loads the MainMenu scene.
 */
using UnityEngine;
using System.Collections;

public class Splash : MonoBehaviour {
	void Start(){
		StartCoroutine (Wait ());
	}
	IEnumerator Wait () {
		yield return new WaitForSeconds (3.5f);
		Application.LoadLevel ("MainMenu");
	}
}
