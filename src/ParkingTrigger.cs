/*
 * Decides when the player's car counts as parked in this bay. The inner trigger must hold the car
 * while the four edge triggers, through the shared static flags set by their scripts, report no
 * contact. When the car is almost still and a 20-unit forward ray hits ParkedoutTopTrigger,
 * levelComplete runs once: it calls gamePlay.enemyDown, cycles the bay colour and deactivates the
 * bay's parent.
 */
using UnityEngine;
using System.Collections;

public class ParkingTrigger : MonoBehaviour {

	/// <summary>
	/// Static, so every bay shares these edge flags, and each Start resets them.
	/// </summary>
	public static bool Isouter_topCollider;
	public static bool Isouter_ButtomCollider;
	public static bool Isouter_LeftCollider;
	public static bool Isouter_RightCollider;

	public bool IsinnerCollider;

	public static GameObject PlayerCar;
	public bool parked;
	bool vehicleStoped;
	bool vehicleStoped2;
	Transform bg;
	GamePlay gamePlay;
	// Use this for initialization
	void Start () {
		IsinnerCollider=false;

		Isouter_topCollider = false;
		Isouter_ButtomCollider = false;
		Isouter_LeftCollider = false;
		Isouter_RightCollider = false;
		gamePlay=(GamePlay)FindObjectOfType(typeof(GamePlay));
		parked = false;
		// The parent's first child is the bay background, whose colour shows the bay's state.
		bg = transform.parent.gameObject.transform.GetChild(0).transform;
	}

	// Update is called once per frame
	void Update () {
		if (IsinnerCollider && !Isouter_topCollider && !Isouter_ButtomCollider && !Isouter_LeftCollider && !Isouter_RightCollider) {

			// A speed below 0.01 counts as stopped.
			if (PlayerCar.GetComponent<Rigidbody>().velocity.magnitude < 0.01f) {

				Vector3 fwd = PlayerCar.transform.TransformDirection (Vector3.forward);
				RaycastHit hit = new RaycastHit();
				Debug.Log(Physics.Raycast (PlayerCar.transform.position, fwd, out hit,20f));
				// The ray follows the car's forward axis, so the car must face the top trigger.
				if (Physics.Raycast (PlayerCar.transform.position, fwd, out hit,20f)) {
					Debug.Log (hit.collider.gameObject.name);
					if (hit.collider.gameObject.name == "ParkedoutTopTrigger") {
						Debug.Log (parked);
						// parked keeps the coroutine from starting again on every frame while the
						// car stays put.
						if (!parked) {
							Debug.Log ("Parked");
							parked = true;
							StartCoroutine (levelComplete ());
						}
					}
				}
			}
		}
	}

	public void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "Player") {
			IsinnerCollider = true;
		}
	}

	public void OnTriggerExit (Collider other) {
		if (other.gameObject.tag == "Player") {
			IsinnerCollider = false;
			// Leaving the bay turns the background yellow.
			bg.GetComponent<Renderer>().material.color = Color.yellow;
			Debug.Log("carExit");
		}
	}

	IEnumerator levelComplete () {
		if (!GamePlay.GameStart) {
			parked = false;
			yield break;
		}
		Debug.Log ("gamePlay.enemyDown();");
		gamePlay.enemyDown ();
		bg.GetComponent<Renderer>().material.color = new Color32 (102, 255, 255, 255);
		// The colour sequence takes three seconds before the bay is hidden and parked is cleared.
		yield return new WaitForSeconds (1f);
		yield return new WaitForSeconds (1f);
		bg.GetComponent<Renderer>().material.color = new Color32 (255, 255, 51, 255);
		yield return new WaitForSeconds (1f);
		bg.GetComponent<Renderer>().material.color = new Color32 (51, 255, 51, 255);
		parked = false;
		transform.parent.gameObject.SetActive (false);
	}
}
