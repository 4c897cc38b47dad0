/*
 * Watches the car's roll and fails the level once when the car tips over. After a one-second
 * delay, touching a "lastPosition" trigger saves the car's pose into the shared GamePlay as a
 * checkpoint. Hitting an object tagged "collision" during play vibrates the device and starts
 * GamePlay's collision effect, scaled by the impact speed.
 */
using UnityEngine;
using System.Collections;

public class CarGameplay : MonoBehaviour {

	public GameObject partical_prefab;
	private bool ispartical;
	private GameObject particalobject;
	private GamePlay gamePlay;
	private bool gamestart;
	private bool carActive;
	private bool carDown;
	// Use this for initialization
	void Start () {
		gamePlay = FindObjectOfType (typeof(GamePlay)) as GamePlay;
		ispartical = false;
		// Until Enemy sets gamestart after 1 s, checkpoint triggers are ignored.
		StartCoroutine (Enemy ());
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.eulerAngles.z < -80)
			{
			Debug.Log(transform.eulerAngles.z+" --");
			}
		// eulerAngles.z runs from 0 to 360, so a value between 80 and 280 means the car has rolled
		// past 80° either way. carDown makes levelFailed fire only once.
		if(transform.eulerAngles.z > 80)
		{
			if(transform.eulerAngles.z < 280 && carDown == false)
			{
				Debug.Log(transform.eulerAngles.z+" ++");
				carDown = true;
				gamePlay.levelFailed();
			}
		}
	}
	

	void OnTriggerEnter(Collider collider)
	{
		if(collider.gameObject.tag == "lastPosition" && gamestart == true)
		{
			Debug.Log(collider.gameObject.tag);
			gamePlay.lastPostionObject = collider.gameObject;
			gamePlay.newPostion = transform.position;
			gamePlay.newRotaion = transform.eulerAngles;
		}
	}
	void OnCollisionEnter(Collision collision) 
	{
		if (GamePlay.GameStart == true && collision.gameObject.tag == "collision") {	
			
			Debug.Log (collision.relativeVelocity.magnitude);
			// The speed is truncated, so 7.9 becomes 7 and the effect receives 14.
			int collisionValue = (int)collision.relativeVelocity.magnitude;
			Debug.Log ("collision");
			foreach (ContactPoint contact in collision.contacts) 
			{
				if(ispartical == false)
				{
					killSelf ( 2.0f );
					ispartical = true;
				}
			}
			Handheld.Vibrate();
			StartCoroutine (gamePlay.collisioneffect (collisionValue * 2));
			ispartical = false;

		}
		if(collision.gameObject.tag == "ground" && GamePlay.GameStart == false)
		{
			return;
		}
	}

	public void killSelf(float timeKill) 
	{
		StartCoroutine( killNow(timeKill) );
	}

	public IEnumerator Enemy()
	{
		yield return new WaitForSeconds ( 1 );
		gamestart = true;
	}

	public IEnumerator killNow(float timeKill) 
	{
		// Waits timeKill seconds, then destroys particalobject.
		yield return new WaitForSeconds( timeKill );
		Destroy(particalobject);
		yield return new WaitForSeconds( 0.5f );
	}
}
