/*
 * Configures a track section from the chosen drive direction: it picks which curve stays drivable,
 * shows the matching sign board for front drives and turns the stopper barrier on or off. Front
 * directions keep both curves active and switch only their colliders. Rear directions hide one
 * curve and untag both, and a D switch with an untagged object or collider ignores ChangeTrack.
 */
using UnityEngine;

public class Stoper : MonoBehaviour {
    public DriveType trainDrive;
    public GameObject lCurve;
    public GameObject rCurve;
    public GameObject LStop;
    public GameObject RStop;
    public GameObject SignBoard;
    public GameObject stopper;
    [HideInInspector]
    public Material LeftD;
    [HideInInspector]
    public Material RightD;
    public bool stoper;
    Transform stp;

    void Start () { }

    public void loadIngStopperSetUp () {
        switch (trainDrive) {
            //case DriveType.FrontLeft: 시계방향 선로
            case DriveType.FrontLeft:
                setFrontTrack (lCurve, false);
                setFrontTrack (rCurve, true);
                changeBoardShader (LeftD);
                stopperSetUp (LStop, true);
                break;
            //case DriveType.FrontRight: 반시계 방향 선로
            case DriveType.FrontRight:
                setFrontTrack (lCurve, true);
                setFrontTrack (rCurve, false);
                changeBoardShader (RightD);
                stopperSetUp (RStop, true);
                break;
            //case DriveType.RearRight: 반시계 방향 역방향 선로
            case DriveType.RearRight:
                setRearTrack (lCurve, true);
                setRearTrack (rCurve, false);
                stopperSetUp (LStop, true);
                break;
            //case DriveType.RearLeft: 시게방향 역방향
            case DriveType.RearLeft:
                setRearTrack (rCurve, true);
                setRearTrack (lCurve, false);
                stopperSetUp (RStop, true);
                break;
            default:
                // Directions outside the four cases only toggle the general stopper by the stoper
                // flag, leaving curves and sign board unchanged.
                if (stoper) {
                    stopper.SetActive (true);
                } else {
                    stopper.SetActive (false);
                }
                break;
        }
    }
    /*
    스토퍼 사용이 트루일경우 전달된 스토퍼를 활성화하고 스탑퍼의 움직임을 조절하는 스크립트를 활성화
    */
    void stopperSetUp (GameObject stopper, bool active) {
        print (stoper);
        // The passed stopper must have at least two children; the second carries the Barrier_ that
        // animates it, and activation follows the stoper field rather than active.
        Barrier_ barrier = stopper.transform.GetChild (1).transform.GetComponent<Barrier_> ();
        barrier.enabled = stoper;
        stopper.SetActive (stoper);
        if (stoper) {
            barrier._startRotation ();
        }
    }

    //전달 받은 객체를 이정표의 텍스처로 적용
    void changeBoardShader (Material material) {
        SignBoard.transform.GetComponent<Renderer> ().material = material;
        SignBoard.SetActive (true);
    }

    //전달받은 객체의 오브잭트를 비활성화 혹은 활성화 하고 태그를 변경
    void setRearTrack (GameObject curve, bool active) {
        curve.SetActive (active);
        curve.tag = "Untagged";
    }

    //전달받은 객체의 콜라이드를 비활성화 혹은 활성화
    void setFrontTrack (GameObject curve, bool colliderEnabled) {
        curve.SetActive (true);
        curve.transform.GetComponent<MeshCollider> ().enabled = colliderEnabled;
    }
}
