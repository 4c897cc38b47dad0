/*
 * Publishes this object's rigidbody speed each frame in the static engineSpeed. On a collision
 * with a Left_track or Right_track object, it retags whatever trackc's two finders return as
 * Untagged.
 */
using UnityEngine;

public class removeTag : MonoBehaviour {
	GameObject closestLefttrack;
	GameObject closestRighttrack;
	TrackChanger trackc;
	
	// Use this for initialization
	void Start () {
		trackc = (TrackChanger)FindObjectOfType (typeof(TrackChanger));

	}
	  public static float engineSpeed;
	// Update is called once per frame
	void Update () {
		engineSpeed = transform.GetComponent<Rigidbody> ().velocity.magnitude;
	}

	void OnCollisionEnter (Collision collision) {
		if (collision.gameObject.tag == "Left_track" || collision.gameObject.tag == "Right_track") {
			Debug.Log(collision.gameObject.tag);
			if (trackc.FindClosestRighttrack ()) {
				// Each finder is called once for the check and again for the write.
				trackc.FindClosestRighttrack ().tag = "Untagged";
			}
			if (trackc.FindClosestLefttrack ()) {
				trackc.FindClosestLefttrack ().tag = "Untagged";
			}
		}
	}
}
