/*
 * Runs the level grid. The buttons are children of btnContainer; they are unlocked up to the saved
 * progress for the chosen car and shown ten at a time from the page offset LevelNumber. Arrow
 * buttons and horizontal swipes move LevelNumber between 0 and 10, and levelBttn then shows that
 * page. Selecting a button parses the level number from its object name, stores it in
 * "CurrentLevel" and loads the car or train scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Application = UnityEngine.Application;
using UnityEngine.EventSystems;

public class LevelSelection: MonoBehaviour {

	public Image btnContainer;
	public float smooth;
	/// <summary>
	/// First child index of the visible page; it only takes the values 0 and 10.
	/// </summary>
	int LevelNumber;
	public Sprite[] ExtraTexture;
	public static int LevelCompleted;

	public float minSwipeDistY;
	public float minSwipeDistX;

	private Vector2 startPos;
	private int selectedCar;

	void Start () {
		LevelNumber = 0;
		// Car 1 keeps its own progress in "Car1Level", car 2 in "Car2Level"; any other car uses
		// "LevelCompleted".
		selectedCar = PlayerPrefs.GetInt("car");
		int j = 0;
		// Locks every button except the first, so level 1 stays playable with no saved progress.
		for (int i = 1; i < btnContainer.transform.childCount; i++) {
			btnContainer.gameObject.transform.GetChild(i).GetComponent<Button>().interactable = false;
		}
		if (selectedCar == 1) {
			// The bound is inclusive: progress 3 unlocks LEVEL 1 through LEVEL 4.
			for (int k = 0; k <= PlayerPrefs.GetInt("Car1Level"); k++) {
				btnContainer.gameObject.transform.GetChild(k).GetComponent<Button>().interactable = true;
			}
		} else {
			for (int k = 0; k <= PlayerPrefs.GetInt(selectedCar == 2 ? "Car2Level" : "LevelCompleted"); k++) {
				btnContainer.gameObject.transform.GetChild(k).GetComponent<Button>().interactable = true;
			}
		}
		for (int i = 0; i < btnContainer.gameObject.transform.childCount; i++) {
			if (i >= 10) {
			}
			// The label comes from the child position, not from the object name that levelLoad
			// parses.
			btnContainer.gameObject.transform.GetChild(i).transform.GetChild(0).GetComponent<Text>().text = "LEVEL "+ (i+1);
		}
		if (PlayerPrefs.GetInt ("soundOnOff") == 0 && AudioListener.pause) {
			AudioListener.pause=false;
		}

		levelBttn ();
	}

	/// <summary>
	/// Hides every button, then shows children LevelNumber to LevelNumber+9, so the container needs
	/// at least LevelNumber+10 children.
	/// </summary>
	void levelBttn (int level = 0) {
		for (int i = 0; i < btnContainer.gameObject.transform.childCount; i++) {
			btnContainer.gameObject.transform.GetChild(i).gameObject.SetActive(false);
		}
		for(int i=LevelNumber;i<LevelNumber+10;i++){

			btnContainer.gameObject.transform.GetChild(i).gameObject.SetActive(true);
		}
	}

	// Update is called once per frame
	void Update () {

			if (Input.GetKeyDown (KeyCode.Escape)) {
			}

			// Only the first touch is tracked; its position at Began is compared with its position
			// at Ended.
			if (Input.touchCount > 0)
			{
				var touch = Input.touches[0];
				
				switch (touch.phase)
				{
				case TouchPhase.Began:
					startPos = touch.position;
					break;
					
				case TouchPhase.Ended:
					
					float swipeDistVertical = (new Vector3(0, touch.position.y, 0) - new Vector3(0, startPos.y, 0)).magnitude;
					
					if (swipeDistVertical > minSwipeDistY)
					{
						float swipeValue = Mathf.Sign(touch.position.y - startPos.y);
						
						if (swipeValue > 0 ) {

						}
						else if (swipeValue < 0 ) {

						}
					}
					
					
					// Uses the x distance only. Past minSwipeDistX, a rightward swipe pages back
					// and a leftward swipe pages forward, just like left_bttn and right_bttn.
					float swipeDistHorizontal = (new Vector3(touch.position.x, 0, 0) - new Vector3(startPos.x, 0, 0)).magnitude;
					
					if (swipeDistHorizontal > minSwipeDistX)
					{
						float swipeValue = Mathf.Sign(touch.position.x - startPos.x);
						
						if (swipeValue > 0) {
							if (LevelNumber > 0) {
								LevelNumber -= 10;
								levelBttn (1);
								Debug.Log ("left_bttn");
							}
						}
						else if (swipeValue < 0) {

							// Forward paging is allowed only from page 0, so the offset never
							// exceeds 10.
							if (LevelNumber < 1) {
								LevelNumber += 10;
								levelBttn (2);
								Debug.Log ("right_bttn");
							}
						}
					}
						break;
				}
					
				
			}
	}
	
	public void levelLoad (BaseEventData eventData) {
		// With no selected object there is no name to parse.
		if (null == eventData.selectedObject)
			return;
		// The level is the part before the first underscore, so "7_btn" gives 7. A name that does
		// not start with digits makes int.Parse throw.
		string[] sel = (eventData.selectedObject.name).Split('_');
		int level = int.Parse (sel[0]);

		PlayerPrefs.SetInt ("UINumber", 0);
		PlayerPrefs.SetInt("CurrentLevel",level);
		// Levels divisible by 3 and level 20 open TrainLevel, the rest open CarLevel: 5 goes to
		// CarLevel, while 6 and 20 go to TrainLevel.
		if (level % 3 != 0 && level < 20) {
			Application.LoadLevel ("CarLevel");
		}
		else if (level % 3 == 0 || level == 20) {

			Application.LoadLevel ("TrainLevel");
		}
	}

	void changeStat () {
		
	}

	public void left_bttn () {
		Debug.Log(LevelNumber);
		if (LevelNumber > 0) {
			LevelNumber -= 10;
			levelBttn (1);
			Debug.Log ("left_bttn");
		}


	}
	
	public void right_bttn () {
		Debug.Log(LevelNumber);
		if (LevelNumber < 1) {
			LevelNumber += 10;
			levelBttn (2);
			Debug.Log ("right_bttn");
		}	
	}

	public void LevelSelection_Back () {
		Debug.Log ("Load Velect Selection Screen");
		Application.LoadLevel ("Vehicleselect");
	}
		
	public void ResetGame () {
		Start ();
	}

}
