/*
 * Fails the level when this body hits an object tagged "Collision": the device vibrates and status
 * 0 is reported to TrainGameplay. Start places the Rigidbody's center of mass 0.4 units above the
 * local origin.
 */
using System.Collections;
using UnityEngine;

public class TrainCollsion : MonoBehaviour
{
    private GameObject collisionsprite;
    public Transform COM;
    private GameObject particalobject;
    private bool ispartical;
    private TrainGameplay traincontroller;
    
     void  Start()
    {
        ispartical = false;
        traincontroller = (TrainGameplay)FindObjectOfType(typeof(TrainGameplay));
        this.transform.GetComponent<Rigidbody>().centerOfMass = new Vector3(0, 0.4f, 0.0f);
    }

     void  Update()
    {
    }

     void  OnCollisionEnter( Collision collision )
    {
        if (collision.gameObject.tag == "Collision")
        {
            // The flag limits killSelf to one call per collision, however many contact points
            // arrive. It is cleared afterward so that a later collision can schedule it again.
            foreach (ContactPoint contact in collision.contacts)
            {
                if (!ispartical)
                {
                    killSelf(2f);
                    ispartical = true;
                }
            }
            Handheld.Vibrate();
            StartCoroutine(Levelfailedpopup());
           
           
            ispartical = false;
        }
    }
    
    IEnumerator collisioneffect()
    {
        yield return new WaitForSeconds(1.5f);
        
    }

     /// <summary>
     /// levelEndStatus returns at once when GameStart is already false, so hits after the first
     /// failure add no further panels.
     /// </summary>
     IEnumerator Levelfailedpopup()
    {
        traincontroller.levelEndStatus(0);
        yield return new WaitForSeconds(1f);
      
    }
    public void killSelf(float timeKill)
    {
        StartCoroutine(killNow(timeKill));
    }

    public IEnumerator killNow(float timeKill)
    {
        yield return new WaitForSeconds(timeKill);
        Destroy(particalobject);
    }

}
