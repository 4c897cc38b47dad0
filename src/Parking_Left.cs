/*
 * Sets ParkingTrigger.Isouter_LeftCollider while a Player-tagged object overlaps this edge, which
 * blocks the parked check.
 */
using UnityEngine;

public class Parking_Left : MonoBehaviour {

	public void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "Player") {
			ParkingTrigger.Isouter_LeftCollider = true;
		}
	}

	public void OnTriggerExit (Collider other) {
		if (other.gameObject.tag == "Player") {
			ParkingTrigger.Isouter_LeftCollider = false;
		}
	}
}
