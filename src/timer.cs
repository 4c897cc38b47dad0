/*
 * Counts the level time down on its Text while the HUD is shown. When the time runs out it stays
 * at 0 and, once, a car level offers more time and a train level ends as timed out.
 */
using UnityEngine;
using UnityEngine.UI;

public class timer : MonoBehaviour {
	public static float timeLeft;
	public static int currentLevel;

	void Update () {
		if (timeLeft > 0) {
			timeLeft -= Time.deltaTime;
			if (timeLeft <= 0) {
				timeLeft = 0;
				GamePlay gamePlay = (GamePlay)FindObjectOfType (typeof(GamePlay));
				if (gamePlay) {
					gamePlay.getMoreTimePanel ();
				} else {
					((TrainGameplay)FindObjectOfType (typeof(TrainGameplay))).levelEndStatus (1);
				}
			}
		}
		GetComponent<Text> ().text = "TIME : " + (int)timeLeft;
	}
}
