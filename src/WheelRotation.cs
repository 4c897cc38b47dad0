/*
 * Holds an inspector-assigned array of tyre objects that Update loops over each frame.
 */
using UnityEngine;

public class WheelRotation : MonoBehaviour {
	public GameObject[] tyre;
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		for(int i = 0; i <tyre.Length; i++){
		}
	}
}
