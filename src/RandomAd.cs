/*
 * Shows one random sprite from AdList on this object's Image, chosen on the first Update. Setting
 * the static AdLoaded back to false makes the next Update choose again.
 */
using UnityEngine;
using UnityEngine.UI;

public class RandomAd : MonoBehaviour {


	public Sprite[] AdList;

	public static int AdNumber;

	int randomNumber;
	int nextValue;
	bool newValue;

	public static bool AdLoaded;

	// Use this for initialization
	void Start () {
		AdLoaded = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (!AdLoaded) {
			loadAd();
		}
	}


	void loadAd () {
		// The integer overload excludes the upper bound, so indices run from 0 to Length-1.
		AdNumber = Random.Range (0, AdList.Length);
		this.gameObject.GetComponent<Image> ().overrideSprite = AdList [AdNumber];
		AdLoaded = true;
	}
}
