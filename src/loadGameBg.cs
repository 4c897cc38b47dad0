/*
 * Sets up the level's track sections: hands each one the left and right sign-board materials and
 * runs its stopper set-up for its drive direction.
 */
using UnityEngine;

public class loadGameBg : MonoBehaviour {
	public Material LeftD;
	public Material RightD;
	public Stoper[] tracks;

	public void loadTrack () {
		for (int i = 0; i < tracks.Length; i++) {
			tracks[i].LeftD = LeftD;
			tracks[i].RightD = RightD;
			tracks[i].loadIngStopperSetUp ();
		}
	}
}
