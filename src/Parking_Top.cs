/*
 * Sets ParkingTrigger.Isouter_topCollider while a Player-tagged object overlaps this edge, which
 * blocks the parked check, and logs every entering tag.
 */
using UnityEngine;

public class Parking_Top : MonoBehaviour {

	public void OnTriggerEnter (Collider other) {
		Debug.Log (other.gameObject.tag);
		if (other.gameObject.tag == "Player") {
			ParkingTrigger.Isouter_topCollider = true;
		}
	}

	public void OnTriggerExit (Collider other) {
		if (other.gameObject.tag == "Player") {
			ParkingTrigger.Isouter_topCollider = false;
		}
	}
}
