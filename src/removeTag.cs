/*
 * Publishes this object's rigidbody speed each frame in the static engineSpeed. On a collision
 * with a Left_track or Right_track object, it retags whatever trackChanger's two finders return as
 * Untagged.
 */
using UnityEngine;

public class removeTag : MonoBehaviour {
	GameObject closestLefttrack;
	GameObject closestRighttrack;
	TrackChanger trackChanger;
	
	// Use this for initialization
	void Start () {
		trackChanger = (TrackChanger)FindObjectOfType (typeof(TrackChanger));

	}
	  public static float engineSpeed;
	// Update is called once per frame
	void Update () {
		engineSpeed = transform.GetComponent<Rigidbody> ().velocity.magnitude;
	}

	void OnCollisionEnter (Collision collision) {
		if (collision.gameObject.tag == "Left_track" || collision.gameObject.tag == "Right_track") {
			Debug.Log(collision.gameObject.tag);
			if (trackChanger.FindClosestRighttrack ()) {
				// Each finder is called once for the check and again for the write.
				trackChanger.FindClosestRighttrack ().tag = "Untagged";
			}
			if (trackChanger.FindClosestLefttrack ()) {
				trackChanger.FindClosestLefttrack ().tag = "Untagged";
			}
		}
	}
}
