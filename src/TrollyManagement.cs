/*
 * Holds per-level data tables only, with no behaviour of its own: arrow offsets, path index lists,
 * prop indices, and parking and car counts.
 */
using UnityEngine;

using UnityEngine.UI;


 public class TrollyManagement : MonoBehaviour
  {

    public Vector3[][] arrowDistance = new Vector3[][]{
        new Vector3[] {new Vector3(0f,3f,2f)},
		new Vector3[] {new Vector3(0f,3f,2f)},
		new Vector3[] {new Vector3(0f,3f,2f)}
    };
	
	
    /// <summary>
    /// Twenty rows; rows 2, 5, 8, 11, 14 and 17 hold only {0, 0}, and the remaining rows hold four
    /// indices.
    /// </summary>
    public int[][] levelPath = new int[][] {
		new int[] { 4, 5, 0, 1 },
		new int[] { 4, 5, 2, 3 },
        new int[] { 0, 0 },
		new int[] { 6, 7, 0, 1 },
		new int[] { 8, 9, 2, 3 },
        new int[] { 0, 0 },
		new int[] { 10, 11, 0, 1 },
		new int[] { 10, 11, 2, 3 },
        new int[] { 0, 0 },
		new int[] { 12, 13, 0, 1 },
		new int[] { 13, 12, 2, 3 },
        new int[] { 0, 0 },
		new int[] { 14, 15, 0, 1 },
		new int[] { 14, 15, 2, 3 },
        new int[] { 0, 0 },
		new int[] { 16, 17, 0, 1 },
		new int[] { 16, 17, 2, 3 } ,
        new int[] { 0, 0 },
		new int[] { 16, 18, 1, 3 },
		new int[] { 13, 12, 2, 3 }
    };


    /// <summary>
    /// Uses the same twenty-row layout, with 0 in those same rows and indices rising from 1 to 13
    /// in the others.
    /// </summary>
    public int[][] propsPosition = new int[][] { 
	 new int[] {0},
	 new int[] {1},
     new int[] {0,},
	 new int[] {2},
	new int[] {3}, 
     new int[] {0,},
	 new int[] {4},
	new int[] {5}, 
     new int[] {0,},
	 new int[] {6},
	new int[] {7}, 
     new int[] {0,},
	 new int[] {8},
	new int[] {9}, 
     new int[] {0,},
	 new int[] {10},
	new int[] {11}, 
     new int[] {0,},
	 new int[] {12},
	new int[] {13}
	 };
     /// <summary>
     /// Every one of the twenty entries is 2.
     /// </summary>
     [HideInInspector]
    public int[] parkingLength =new int[] { 2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2};
     [HideInInspector]
    public int[] totalcar = new int[] { 2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2};
  }
