/*
 * Handles the sound toggle through the global AudioListener pause, acting only while the stored
 * soundOnOff preference is 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class soundControll : MonoBehaviour {

    void Start () { }

    // Update is called once per frame
    void Update () { }
    //토글 누를 때마다 호출되는 함수
    public void muteSound () {
        if (PlayerPrefs.GetInt ("soundOnOff") == 0) {
            AudioListener.pause = !AudioListener.pause;
        }
    }
    /// <summary>
    /// Only unpauses and never pauses.
    /// </summary>
    public void sound_ () {
        if (PlayerPrefs.GetInt ("soundOnOff") == 0 && AudioListener.pause) {
            AudioListener.pause = false;
        }
    }
}
