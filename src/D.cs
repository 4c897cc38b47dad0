/*
 * Switches a junction: direction 1 enables collider[0]'s MeshCollider and disables collider[1]'s,
 * direction 2 does the reverse, and other values do nothing.
 */
using UnityEngine;

public class D : MonoBehaviour {
	public GameObject[] collider;
	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}
	public void ChangeTrack(int direction){
		// Anything untagged here, as Stoper does to rear curves, locks the switch.
		if(transform.gameObject.tag=="Untagged"||collider[0].gameObject.tag=="Untagged"||collider[1].gameObject.tag=="Untagged"){
			return;
		}
		if(direction==1){
		collider[0].GetComponent<MeshCollider>().enabled=true;
		collider[1].GetComponent<MeshCollider>().enabled=false;
		}else if(direction==2){
		collider[0].GetComponent<MeshCollider>().enabled=false;
		collider[1].GetComponent<MeshCollider>().enabled=true;
		}
	}
}
