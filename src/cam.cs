/*
 * Controls a set of cameras, switching each one together with its AudioListener. activeCamera
 * records which camera drivercam left on last, so onTrainCamera can restore it.
 */
using UnityEngine;

using UnityEngine.UI;

using UnityEngine.EventSystems;


  public class cam : MonoBehaviour {
  
     public Camera [] GameCamera;
     [HideInInspector]
    public int activeCamera;
 	void Start () 
  {
	
	}
	
	
	void Update () 
   {
	
   }

    /// <summary>
    /// Flips the state of every camera. activeCamera ends as 1 if the last camera was switched on
    /// and 0 otherwise. With two cameras and only the first on, the first turns off, the second
    /// turns on, and activeCamera becomes 1. The argument is not read.
    /// </summary>
    public void drivercam(int k)
    {
        for (int i = 0; i < GameCamera.Length; i++)
        {
            if (GameCamera[i].enabled == true)
            {
                GameCamera[i].GetComponent<AudioListener>().enabled = GameCamera[i].enabled = false;
                activeCamera = 0;
                
            }
            else
            {
                GameCamera[i].GetComponent<AudioListener>().enabled = GameCamera[i].enabled = true;
                activeCamera = 1;
            }
        }
    }
     /// <summary>
     /// Turns off whichever cameras are on without touching activeCamera, so onTrainCamera can
     /// bring back the same one.
     /// </summary>
     public void offTrainCamera()
    {
        for (int i = 0; i < GameCamera.Length; i++)
        {
            if (GameCamera[i].enabled)
            {
                GameCamera[i].enabled = GameCamera[i].GetComponent<AudioListener>().enabled = false;
            }
        }
    }
     public void onTrainCamera()
     {
         GameCamera[activeCamera].enabled = GameCamera[activeCamera].GetComponent<AudioListener>().enabled = true;
     }

     public void CameraAndAudioListenerState(Camera cam,bool camState)
     {
         // The chained assignment sets the listener first and then gives the camera the same
         // value.
         cam.enabled = cam.GetComponent<AudioListener>().enabled = camState;
     }
}
