/*
 * Creates two audio sources at run time, one for the horn and one for button clicks, which other
 * scripts play through the public fields. addSoundToScene must run before either field is used.
 */
using UnityEngine;

public class audioManager : MonoBehaviour {

    [HideInInspector]
    public AudioClip hornSound;
    [HideInInspector]
    public AudioClip buttonSound;
    [HideInInspector]
    public AudioSource hornSoundSource;
    [HideInInspector]
    public AudioSource buttonSoundSource;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void addSoundToScene()
    {
        // Each call adds two new AudioSource components, so calling it twice leaves four on the
        // object.
        hornSoundSource = gameObject.AddComponent<AudioSource>();
        buttonSoundSource = gameObject.AddComponent<AudioSource>();
        hornSoundSource.clip = hornSound;
        buttonSoundSource.clip = buttonSound;
        hornSoundSource.rolloffMode = AudioRolloffMode.Custom;
        buttonSoundSource.rolloffMode = AudioRolloffMode.Custom;
        hornSoundSource.Stop();
        buttonSoundSource.Stop();
       
    }
}
