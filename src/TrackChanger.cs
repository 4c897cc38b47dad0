/*
 * Finds the object tagged "D" that is nearest to the parent's first child and tells its D
 * component to change track, passing 1 for left and 2 for right. The distance test compares
 * squared magnitudes, which orders objects the same way real distances would without needing
 * square roots.
 */
using UnityEngine;

using UnityEngine.UI;

using UnityEngine.EventSystems;


public class TrackChanger : MonoBehaviour {
 GameObject closestLefttrack;
 GameObject closestRighttrack;
 
	void Start () {
	
	}
	
	void Update () {
	
	}
  public GameObject FindClosestLefttrack()
  {
	   GameObject[] gos;
	   gos = GameObject.FindGameObjectsWithTag("D");
	   
	   // Starting at infinity means the first tagged object always wins the first comparison. If
	   // no object carries the tag, the field keeps its previous value, which is null on the first
	   // call.
	   float distance = Mathf.Infinity;
	   Vector3 position = transform.parent.transform.GetChild(0).transform.position;
	  
	   
	   foreach (GameObject go in gos)
	   {
		    Vector3 diff = go.transform.position - position;
			float curDistance = diff.sqrMagnitude; 
			if (curDistance < distance)
			{
			 closestLefttrack = go;
			 distance=curDistance;
			}
			
	   }
	   
	   return closestLefttrack;
  }

   public GameObject FindClosestRighttrack()
  {
	   GameObject[] gos;
	   gos = GameObject.FindGameObjectsWithTag("D");
	   
	   float distance = Mathf.Infinity;
	   Vector3 position = transform.parent.transform.GetChild(0).transform.position;
   
	   foreach (GameObject go in gos)
	   {
		    Vector3 diff = go.transform.position - position;
			float curDistance = diff.sqrMagnitude; 
			if (curDistance < distance)
			{
			 closestLefttrack = go;
			 distance=curDistance;
			}
			
	   }
	   
	   return closestLefttrack;
  }
  
 public void left()
 {
 	Debug.Log(FindClosestRighttrack().name);
 FindClosestRighttrack().GetComponent<D>().ChangeTrack(1);
  }
  
  public void right()
 {
 
FindClosestRighttrack().GetComponent<D>().ChangeTrack(2);
}

}
