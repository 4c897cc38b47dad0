/*
 * Turns a UI slider into a speed each frame and sets this object's x position from that speed,
 * while the pitch of the looping engine sound follows removeTag.engineSpeed.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrainSpeedControl : MonoBehaviour {
 public GameObject SpeedSlider;
 public Slider SpeedSliderval;
 private float  sliderSpeed;
 public float speed;
 public AudioClip engineSound;
 private AudioSource engineSoundSource;
 
	void Start () 
    {
            SpeedSliderval = SpeedSlider.GetComponent<Slider>();

            engineSoundSource = gameObject.AddComponent<AudioSource>();
            engineSoundSource.clip = engineSound;
            engineSoundSource.volume = PlayerPrefs.GetFloat("SFXVolumeLevel");
            engineSoundSource.rolloffMode = AudioRolloffMode.Custom;
            engineSoundSource.Play();
            engineSoundSource.loop = true;
            engineSoundSource.pitch = 0;
	}
	
	
	void Update () 
    {
		// The slider value is multiplied by 5, and results under 0.1 snap to 0, so a slider value
		// below 0.02 means stopped. Example: a slider value of 0.5 gives speed 2.5 and an x
		// position of 5.
		sliderSpeed = SpeedSliderval.value * 5;
        engineSoundSource.pitch = removeTag.engineSpeed/21;
		if (sliderSpeed < 0.1)
		{
		  speed=0;
		}
		else
		{
		 speed = sliderSpeed;
		}
		transform.position = new Vector3(speed*2,0,0);
	}
	
}
