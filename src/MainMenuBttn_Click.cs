/*
 * Prepares the main menu. On first launch it writes default settings; then it applies the saved
 * volume and sound state, shows the total score and calls Gstart on the car selection. The menu
 * position is kept in "UINumber", which the back key and warning_cancel use to pick a mount from
 * flyingCamera.alltarget. Play and more-games do nothing while warning_panel is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuBttn_Click : MonoBehaviour{

	public const float DefaultVolumeLevel = 0.5f;
	
	public static int TotalScore;
	public GameObject warning_panel;
	public Sprite[] soundBttnTexture;
	public Image soudnBttn;
	public CarSelection carSelection;
	public LevelSelection levelselection;

	public AudioSource bgSound;
	
	CarSelection _carselect;
	public Flying_Camera flyingCamera;

	void Awake () {
	}

	// Use this for initialization
	void Start () {
		string _isLogin = PlayerPrefs.GetString ("_isLoginOnce");
		// First launch is detected by the marker not being "True". Defaults then include owning
		// car 1 and selecting it.
		if ( _isLogin != "True"){
			PlayerPrefs.SetString ("_isLoginOnce", "True");
			PlayerPrefs.SetFloat ("SFXVolumeLevel", 1f);
			PlayerPrefs.SetFloat ("VolumeLevel", DefaultVolumeLevel);
			PlayerPrefs.SetInt ("Controller", 0);
			PlayerPrefs.SetInt ("car1", 1);
			PlayerPrefs.SetInt ("car", 1);
			PlayerPrefs.SetString ("AD", "True");
			PlayerPrefs.SetInt ("soundOnOff", 0);
		}
		if(_isLogin == "True"){
			print(" isLoginOnce "+ _isLogin);
			
		}
			
			Debug.Log (PlayerPrefs.GetFloat ("VolumeLevel"));
			bgSound.volume = PlayerPrefs.GetFloat ("VolumeLevel");
			bgSound.enabled = true;
			
			TotalScore = PlayerPrefs.GetInt ("TotalScore");
			Text ScoreText = GameObject.Find ("ScoreText").GetComponent<Text> ();
			ScoreText.text = "Score : "+TotalScore;

			if (PlayerPrefs.GetInt ("soundOnOff") == 0 && AudioListener.pause) {
				AudioListener.pause=false;
			} else if (PlayerPrefs.GetInt ("soundOnOff") == 1) {
				AudioListener.pause=true;
			}
			// The sprite follows the actual pause state; index 1 is the muted one.
			if (AudioListener.pause) {
				soudnBttn.overrideSprite = soundBttnTexture [1];
			} else {
				soudnBttn.overrideSprite = soundBttnTexture [0];
			}

			_carselect = (CarSelection)FindObjectOfType (typeof(CarSelection));
			// CarSelection depends on this call to find its buttons before any selection works.
			_carselect.Gstart ();
		}
	
	public void resetGame () {
		// Removing every key also clears the first-launch marker, so Start writes the defaults
		// again.
		PlayerPrefs.DeleteAll ();
		
		Start ();
		carSelection.ResetGame ();
	}

	public void warning_cancel () {
			flyingCamera.currentMount = flyingCamera.alltarget [PlayerPrefs.GetInt ("UINumber")];
	}

	public void clickSound () {
	}

	public void Quit_app () {
		Application.Quit ();
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)) { //Back button event for both mobile and PC!	
			Debug.Log (PlayerPrefs.GetInt("UINumber"));
			// Escape goes to mount 3; if already there, it returns to the mount saved in
			// "UINumber".
			if (flyingCamera.currentMount != flyingCamera.alltarget [3]) {
				flyingCamera.currentMount = flyingCamera.alltarget [3];
			} else {
				flyingCamera.currentMount = flyingCamera.alltarget [PlayerPrefs.GetInt ("UINumber")];
			}
		}
	}

	public void setMenuNumber (int i = 0) {
		PlayerPrefs.SetInt ("UINumber", i);
	}

	public void soundOnOff () {
		// Saves 1 when muted and 0 when sound is on, which the other screens read at start.
		AudioListener.pause = !(AudioListener.pause);
		if (AudioListener.pause) {
			soudnBttn.overrideSprite = soundBttnTexture [1];
			PlayerPrefs.SetInt ("soundOnOff", 1);
		} else {
			soudnBttn.overrideSprite = soundBttnTexture [0];
			PlayerPrefs.SetInt ("soundOnOff", 0);
		}
	}

	public void play () {
		if (!warning_panel.activeSelf) {
			Application.LoadLevel ("Vehicleselect");
		}
	}

	public void Moregames () {
		if (!warning_panel.activeSelf) {
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
		}
	}
	
}
