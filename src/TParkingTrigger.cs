/*
 * Detects when the player's vehicle comes to rest inside a parking zone and then runs the
 * completion sequence. The trigger callbacks set the inside flag and capture the car. Update polls
 * the speed of the Rigidbody on the car's first child while GameStart is true, and the parked flag
 * keeps the coroutine from starting twice. The coroutine switches cameras and UI panels through
 * objects found by sibling child index, reports the park to TrainGameplay, and then disables the
 * zone.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TParkingTrigger : MonoBehaviour 
{
    public bool IsinnerCollider;
    public GameObject PlayerCar;

    bool parked;
    TrainGameplay trainGameplay;
	void Start () 
    {
        IsinnerCollider = false;
        trainGameplay = (TrainGameplay)FindObjectOfType(typeof(TrainGameplay));
        GetComponent<Renderer>().enabled = false;
        parked = false;
	}
	
	void Update () 
    {
        if (IsinnerCollider)
        {
            // A speed below 0.1 units per second counts as stopped.
            if (PlayerCar.transform.GetChild(0).gameObject.GetComponent<Rigidbody>().velocity.magnitude < 0.1f && TrainGameplay.GameStart && !parked)
            {
                Debug.Log("Parked");
                parked = true;
                StartCoroutine(levelComplete());
                
            }
            
        }
	}
    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag=="Player")
        {
            IsinnerCollider = true;
            // Only the first Player collider to enter is kept; later entries just set the flag
            // again.
            if (PlayerCar == null)
            {
                PlayerCar = other.gameObject;
            }
            Debug.Log("Parked In");
        }
    }
    public void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            IsinnerCollider = false;
        }
    }
    /// <summary>
    /// The box collider is disabled first so that exit and enter events cannot fire again, and then
    /// the parking camera is shown. If GameStart is already false here, the coroutine stops with
    /// that camera still enabled and the zone still active.
    /// </summary>
    IEnumerator levelComplete()
    {
        transform.parent.GetChild(0).GetComponent<ParkingStoper>()._startRotation();
        gameObject.GetComponent<BoxCollider>().enabled = false;
        transform.GetChild(0).gameObject.SetActive(false);

        PlayerCar.transform.parent.GetChild(3).GetComponent<cam>().offTrainCamera();
        PlayerCar.transform.parent.GetChild(3).GetComponent<cam>().CameraAndAudioListenerState(transform.parent.transform.GetChild(1).GetComponent<Camera>(), true);
        PlayerCar.transform.parent.GetChild(3).GetComponent<TrainGameplay>().plateformCamState(1);

        if (!TrainGameplay.GameStart)
            yield break;

        PlayerCar.transform.parent.GetChild(3).GetComponent<cam>().onTrainCamera();
        PlayerCar.transform.parent.GetChild(3).GetComponent<cam>().CameraAndAudioListenerState(transform.parent.transform.GetChild(1).GetComponent<Camera>(), false);
        
        // Restores the panels to match the camera that cam last toggled: when activeCamera is 1,
        // panel 7 is shown as well.
        if (PlayerCar.transform.parent.GetChild(3).GetComponent<cam>().activeCamera == 1)
        {
            PlayerCar.transform.parent.GetChild(3).GetComponent<TrainGameplay>().plateformCamState(2);
        }
        else
        {
            PlayerCar.transform.parent.GetChild(3).GetComponent<TrainGameplay>().plateformCamState(3);
        }
        // enemyDown counts the park and either ends the level or activates the next parking area,
        // which is why this zone deactivates itself only afterward.
        trainGameplay.enemyDown();
        parked = false;
        gameObject.SetActive(false);

    }

}
