/*
 * Runs the car-selection screen. The selected car lives in the static carNumber (1 to 3), and
 * every change goes through checkLockIcon, which shows only that car's model, updates the lock,
 * price and buy display, and sets the Prev and Next buttons. Ownership is read from the
 * PlayerPrefs keys "car1" and "car2" into iconOnOff by loadGameData, and coins are read from
 * "Coin". Gstart must run before the arrows or checkLockIcon, because it looks up the Prev and
 * Next buttons. Update eases the stat bars toward the selected car's targets and keeps drive
 * enabled only while buy is not.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarSelection : MonoBehaviour {
	public GameObject _Camera;

	public float smooth;
	private Vector3 newPosition;
	private Button prevButton;
	private Button  nextButton;
	private Button  carButton3;

	public static string player_car;
	public static int carNumber;

	public Text TotalCoin;
	public Text insufficient;
	public Image[] lockIcon;
	public Button buy;
	public Button drive;

	private int totalCoins;
	/// <summary>
	/// Ownership flags indexed by carNumber; a 1 means owned, which hides the lock and price and
	/// disables buy.
	/// </summary>
	private int[] iconOnOff = new int[]{0,1,1};
	/// <summary>
	/// Prices indexed by carNumber; for example, carNumber 2 costs price[2] = 5000.
	/// </summary>
	private int[] price = new int[]{0,0,5000};
	/// <summary>
	/// Target bar widths. The row is carNumber-1 and the columns are speed, acceleration and
	/// braking, so car 1 aims for 5, -1 and 10, and car 2 for 30, 5 and 40.
	/// </summary>
	public int[,] specsSize = new int[,] {{5,-1,10},{30,5,40}};
	public GameObject[] CostText;
	public GameObject[] BuyText;
	public GameObject[] car;
	public GameObject storePanel;

	public Image[] specs;
	// Use this for initialization
	void Awake(){
		
	}
	void Start () {
	}
	public void Gstart () {
		totalCoins = PlayerPrefs.GetInt("Coin");
		loadGameData ();
		TotalCoin.text = ""+totalCoins;
		prevButton = GameObject.Find("Prev").GetComponent<Button>();
		nextButton = GameObject.Find("Next").GetComponent<Button>();
		// Always opens on the first car, so checkLockIcon disables Prev.
		carNumber = 1;
		checkLockIcon ();
		// Saved sound setting 0 means on, so a listener left paused is resumed.
		if (PlayerPrefs.GetInt ("soundOnOff") == 0 && AudioListener.pause) {
			AudioListener.pause=false;
		}
	}

	// Update is called once per frame
	void Update () {
		changeStat ();
		if (Input.GetKeyDown (KeyCode.Escape)) {
		}
		// Buy is enabled only for unowned cars, so drive works only for an owned one.
		if (buy.interactable) {
			drive.interactable = false;
		} else {
			drive.interactable = true;
		}
	}

	private void loadGameData () {
		int val = PlayerPrefs.GetInt ("car1", 0);
		int val2 = PlayerPrefs.GetInt ("car2", 0);
		iconOnOff [1] = val;
		iconOnOff [2] = val2;
	}

	private void changeStat () {
		// Each frame closes a deltaTime fraction of the gap to the target, which gives an easing
		// curve. At 60 fps a bar at 0 heading for 30 grows by about 0.5 in one frame.
		float speed = Mathf.Lerp(specs[0].rectTransform.sizeDelta.x, specsSize[(carNumber-1),0], 1 * Time.deltaTime);
		float acc = Mathf.Lerp(specs[1].rectTransform.sizeDelta.x, specsSize[(carNumber-1),1], 1 * Time.deltaTime);
		float brake = Mathf.Lerp(specs[2].rectTransform.sizeDelta.x, specsSize[(carNumber-1),2], 1 * Time.deltaTime);
		
		specs [0].rectTransform.sizeDelta = new Vector2 (speed,specs[0].rectTransform.sizeDelta.y);
		specs [1].rectTransform.sizeDelta = new Vector2 (acc,specs[1].rectTransform.sizeDelta.y);
		specs [2].rectTransform.sizeDelta = new Vector2 (brake,specs[2].rectTransform.sizeDelta.y);
	}

	public void left_bttn () {
		if (carNumber > 1) {
				carNumber--;
				checkLockIcon();
			}
		
	}

	public void right_bttn () {
		if (carNumber < 3) {
				carNumber++;
				checkLockIcon();
			}
		
	}

	public void store (){
	}

	public void busselection(int busNumber) {
		carNumber = busNumber;
		checkLockIcon ();
	}

	public void Drive_bttn () {
		// Stores the chosen car in "car", which LevelSelection reads to pick its progress key.
		// Only owned cars 1 and 2 are written.
		if (carNumber == 1 && iconOnOff [carNumber] == 1) {
			PlayerPrefs.SetInt ("car", 1);
		}
		if (carNumber == 2 && iconOnOff [carNumber] == 1) {
			PlayerPrefs.SetInt ("car", 2);
		}
	}

	public void Buy_bttn () {
		// For example, 6000 coins buying car 2 at 5000 saves 1000 to "Coin" and shows it.
		if (totalCoins >= price [carNumber]) {
			int remainingCoins = totalCoins - price [carNumber];
			PlayerPrefs.SetInt ("Coin", remainingCoins);

					
			// Ownership is saved first so that checkLockIcon, through loadGameData, picks it up
			// and hides the lock.
			if (carNumber == 1) {
				PlayerPrefs.SetInt ("car1", 1);
			}
			if (carNumber == 2) {
				PlayerPrefs.SetInt ("car2", 1);
			}
			checkLockIcon ();
			TotalCoin.text = remainingCoins+"";
		} else {
			// The parent of the insufficient text serves as the not-enough-coins panel.
			insufficient.transform.parent.gameObject.SetActive (true);
		}
	}

	public void Select_bttn () {
		Debug.Log ("Select_bttn");
	}

	public void Back_bttn () {
	}

	public void checkLockIcon () {

		if (carNumber == 1) {
			// Prev is disabled on car 1 and Next on car 2.
			prevButton.interactable = false;
		} else {
			prevButton.interactable = true;
		}

		if (carNumber == 2) {
			nextButton.interactable = false;
		}else{
			nextButton.interactable = true;
		}

		// Hides every model, then shows the one at index carNumber-1.
		for (int j = 0; j < car.Length; j++) {
			car [j].SetActive(false);
		}
		car [carNumber - 1].SetActive (true);
		storePanel.SetActive (false);
		// Reloads ownership so a purchase made just now shows at once.
		loadGameData ();
		// An owned car hides the lock, price and buy label; otherwise this car's price is shown
		// and buy is enabled.
		if (iconOnOff [carNumber] == 1) {
			lockIcon [0].enabled = false;

			buy.interactable = false;
			BuyText [0].transform.parent.transform.gameObject.SetActive (false);
			CostText [0].transform.parent.transform.gameObject.SetActive (false);

		}else{
			
			CostText [0].transform.parent.transform.gameObject.SetActive (true);
			CostText [0].GetComponent<Text>().text = ""+price [carNumber];
			lockIcon [0].enabled = true;
			buy.interactable = true;
			BuyText [0].transform.parent.transform.gameObject.SetActive (true);

		}
	}

	public void storeBttn () {
	}

	public void ResetGame () {
		Start ();
	}
}
