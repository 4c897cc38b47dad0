/*
 * Spawns the chosen train and its parking targets at child transforms of vehiclePostion. Each
 * layout row in playerPostion lists child indices: the first is for the train and the rest are for
 * parking areas. The matching playerRotation row marks with 0 which of those points face the other
 * way. loadVehicle fills MainPlayer and parkingArea on the TrainGameplay on this same object.
 */
using UnityEngine;

public class LoadTrain : MonoBehaviour {

    public GameObject vehiclePostion;
    TrainGameplay gameplay;
    public GameObject[] Train;
    public GameObject[] ParkingArea;
    // 플레이어 한명 일경우 (시계 방향) => (반시계방향+역반시계) + (반시계방향+역반시계) + (시계방향 + 역시계)
    public int[][] playerPostion= new int[20][]{
        //한명일경우
        new int[]{19,20}, //A
        new int[] {21,23},//B
        new int[] {19,20},//C
        new int[] {10,11},//D
        new int[]{4,21},//E
        //두명일경우
        new int[] {21,22,23},//F
        new int[]{14,15,16},//G
        new int[] {22,21,4},//H
        new int[] {11,12,13},//I
        new int[]{23,21,2},//J

        new int[]{1,0,20,19},//K
        new int[] {10,9,8},//L
        new int[]{5,6,8,9},//M
        new int[]{13,15,16,18},//N
        new int[]{3,2,4,6},//O

        new int[] {23,22,21,3,2},//P
        new int[]{8,9,10,11,12},//Q
        new int[]{14,15,16,18},//R
        new int[] {21,22,23,24,11,12},//S
        new int[] {16,17,19,20,0},//T
    };

    //를레이어 한명일경우 (시계방향  + 반시계방향 + 반시계방향 역행)
    public int[][] playerRotation = new int[20][]{
        //한명일경우
        new int[] {1,1}, //A
        new int[] {1,1},//B
        new int[] {1,1},//C
        new int[] {1,1},//D
        new int[]{0,1},//E
        //두명일경우
        new int[] {1,1,1},//F
        new int[]{1,1,1},//G
        new int[] {0,0,1},//H
        new int[] {1,1,1},//I
        new int[]{0,0,1},//J

        new int[4]{0,0,0,0},//K
        new int[3] {0,0,0},//L
        new int[]{1,1,1,1},//M
        new int[]{1,1,1,1},//N
        new int[]{0,1,1,1},//O

        new int[5]{0,0,0,0,1},//P
        new int[]{1,1,1,1,1},//Q
        new int[]{1,1,1,1},//R
        new int[]{1,1,1,1,1,1},//S
        new int[]{1,1,1,1,1},//T
    };

    // Use this for initialization
    void Start () { }

    // Update is called once per frame
    void Update () { }

    /// <summary>
    /// Example: vehiclePos 4 uses children {4,21} with flags {0,1}, so child 4 is turned 180
    /// degrees and receives the train, and one parking area spawns at child 21.
    /// </summary>
    public void loadVehicle (int vehicleNum, int vehiclePos) {
        gameplay = GetComponent<TrainGameplay> ();
        //2개 이상의 플레이어가 출전할 경우
        gameplay.parkingArea = new GameObject[playerPostion[vehiclePos].Length - 1];
        for (int i = 0; i < playerPostion[vehiclePos].Length; i++) {
            if (playerRotation[vehiclePos][i] != 1) {
                // The turn changes the spawn point itself and zeroes its x and z angles, so
                // loading the same layout again turns it back.
                vehiclePostion.transform.GetChild (playerPostion[vehiclePos][i]).transform.eulerAngles =
                    new Vector3 (0, vehiclePostion.transform.GetChild (playerPostion[vehiclePos][i]).transform.eulerAngles.y + 180, 0);
            }
            if (i == 0) {
                gameplay.MainPlayer = Instantiate (Train[vehicleNum],
                    vehiclePostion.transform.GetChild (playerPostion[vehiclePos][i]).transform.position,
                    vehiclePostion.transform.GetChild (playerPostion[vehiclePos][i]).transform.rotation) as GameObject;
            } else {
                gameplay.parkingArea[i - 1] = Instantiate (ParkingArea[0], vehiclePostion.transform.GetChild (playerPostion[vehiclePos][i]).transform.position,
                    vehiclePostion.transform.GetChild (playerPostion[vehiclePos][i]).transform.rotation) as GameObject;
            }
        }
    }
}
