/*
 * Turns on-screen button presses and device tilt into static drive values for throttle, handbrake
 * and steering. Each physics step adds them to the Easy Touch axes, clamps each sum to -1..1 and
 * writes the result into accelObj's position. The saved "Controller" setting decides which of the
 * two vehicleControll panels is shown; in mode 0 the tilt sets the steering. Hiding controlls
 * zeroes every value, and changeControll swaps the panels and saves the choice.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonUIevent : MonoBehaviour {

	public GameObject[] vehicleControll;
	/// <summary>
	/// These are static, so other scripts can read them without holding a reference to this
	/// component.
	/// </summary>
	public static float moveCar;
	public static float handbrake_value;
	public static bool controle_active;
	public static float steerangle;
	public static int controllNumber;
	public AudioClip reverseSound;
	public GameObject accelObj;
	AudioSource reverseSoundSource;
	public GameObject controlls;
	private bool steerRight;
	private bool steerHeld;
	private float smooth;
	public GameObject slider;

	public Text CarControllValue;

	// Use this for initialization
	void Start () {
		
		moveCar = 0;
		steerangle = 0;
		handbrake_value = 0;
		smooth = 2f;
		reverseSoundSource = gameObject.AddComponent<AudioSource> ();
		reverseSoundSource.clip = reverseSound;
		reverseSoundSource.volume = 1;
		reverseSoundSource.loop = true;
		reverseSoundSource.rolloffMode = AudioRolloffMode.Custom;
		reverseSoundSource.enabled = false;
		// GetInt returns 0 when nothing has been saved, so tilt mode is the default.
		controllNumber = PlayerPrefs.GetInt ("Controller");
		controle_active = false;
		if(controllNumber == 0)
		{
			vehicleControll[0].SetActive(false);
			vehicleControll[1].SetActive(true);
		}
		else if(controllNumber == 1)
		{
			vehicleControll[0].SetActive(true);
			vehicleControll[1].SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(controlls.activeSelf)
		{
			controle_active = true;

			if(controllNumber == 0)
			{
				// This runs every frame, so in tilt mode it overwrites any steering ramp left over
				// from FixedUpdate.
				steerangle = Input.acceleration.x * 1.0f;
			}
		}
		else
		{
			controle_active = false;

			moveCar = 0;
			steerangle = 0;
			handbrake_value = 0;
		}
	}

	void FixedUpdate()
	{
		// The axes map as x = throttle, y = Jump plus handbrake, z = steering. For example,
		// moveCar 1 plus Vertical 0.5 gives 1.5, which is clamped to x = 1.
		accelObj.transform.position = new Vector3(Mathf.Clamp(moveCar + ETCInput.GetAxis("Vertical"),-1,1),Mathf.Clamp(ETCInput.GetAxis("Jump") + handbrake_value, -1, 1), Mathf.Clamp(ETCInput.GetAxis("Horizontal") + steerangle,-1,1));

		// While a button is held, steering ramps at smooth (2) per second, so going from 0 to full
		// lock takes about 0.5 s.
		if (steerRight == true && steerangle < 1 && steerHeld == true) 
		{
			steerangle += smooth * Time.deltaTime;
		}
		else if (steerRight == false && steerangle > -1 && steerHeld == true) 
		{
			steerangle -= smooth * Time.deltaTime;		
		}

		// After the button is released, steering eases back toward zero at the same rate.
		if(steerHeld == false && steerangle != 0)
		{
			if(steerangle > 0)
			{
				steerangle -= Mathf.Clamp(smooth * Time.deltaTime, 0, steerangle);
			}
			else if(steerangle < 1f)
			{
				steerangle += Mathf.Clamp(smooth * Time.deltaTime, 0, -steerangle);
			}
			Debug.Log(steerangle);
		}
		CarControllValue.text = steerangle+"_"+moveCar+"_"+handbrake_value+"_"+controle_active+"_";
	}

	public void AccDown()
	{
		moveCar = 1;
		handbrake_value = 0;
	}

	public void AccUp()
	{
		handbrake_value = -0.001f ;
		moveCar = 0;
		reverseSoundSource.enabled = false;
		
	}

	public void RevDown()
	{
		reverseSoundSource.enabled = true;
		// Reverse drives at half of full throttle.
		moveCar = -0.5f;
		handbrake_value = 0;
	}

	public void LeftDown()
	{
		steerRight = false;
		steerHeld = true;
	}

	public void LeftUp()
	{
		steerHeld = false;
	}

	public void RightDown()
	{
		steerHeld = true;
		steerRight = true;
	}

	public void RightUp()
	{
		steerHeld = false;
	}

	public void BrakeDown()
	{
		handbrake_value = 1;
	}

	public void BrakeUp()
	{
		handbrake_value = 0;
	}

	public void changeControll()
	{
		if(vehicleControll[0].activeSelf)
		{
			vehicleControll[0].SetActive(false);
			vehicleControll[1].SetActive(true);
			PlayerPrefs.SetInt ("Controller",0);
			controllNumber = 0;
		}
		else
		{
			vehicleControll[0].SetActive(true);
			vehicleControll[1].SetActive(false);
			PlayerPrefs.SetInt ("Controller",1);
			controllNumber = 1;
		}
		// The values are zeroed so that no held input carries over into the other control mode.
		moveCar = 0;
		steerangle = 0;
		handbrake_value = 0;
	}
}
