/*
 * Moves the menu camera smoothly toward currentMount on every physics step. Start picks the mount
 * and shows the matching canvas from the saved "UINumber" (1–3). For any other value, the mount
 * set in the Inspector is used. UI events call setMount, activate and deactivate.
 */
using UnityEngine;

public class Flying_Camera : MonoBehaviour 
{
	public Transform currentMount;
	public float speedFactor = 0.1f;
	public int currentTarget;
	public Transform[] alltarget;
	public GameObject[] allcanvas;
	// Use this for initialization
	void Start () 
	{
		currentTarget = PlayerPrefs.GetInt ("UINumber");

		if(currentTarget == 1)
		{
			currentMount = alltarget [1];
			allcanvas[1].SetActive(true);
		}
		else if(currentTarget == 2)
		{
			currentMount = alltarget [2];
			allcanvas[2].SetActive(true);
		}
		else if(currentTarget == 3)
		{
			currentMount = alltarget [3];
			allcanvas[3].SetActive(true);
		}

	}

	void FixedUpdate ()
	{		
		// Each step covers a fixed share of the remaining distance, such as 4% with a 0.02 s step,
		// so the camera slows as it nears the mount.
		transform.position = Vector3.Lerp (transform.position, currentMount.position, Time.deltaTime * 2.0f);
		transform.rotation = Quaternion.Slerp(transform.rotation,currentMount.rotation,speedFactor);
	}

	public void setMount(Transform newMount)
	{
		currentMount = newMount;
	}

	public void deactivate(GameObject other)
	{
		other.SetActive (false);
	}

	public void activate(GameObject other)
	{
		other.SetActive (true);
	}
}
