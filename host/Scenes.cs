// Does the part of Unity's scene files: one builder per scene creates its objects, components,
// field values, prefabs (kept out of play under an inactive holder) and button wiring. Sprites,
// textures, clips and materials are blank placeholders with a name.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Scenes builds each scene in code. Objects are wired by direct field assignment and button
/// listeners, and nothing is looked up by name.
/// </summary>
public static class Scenes
{
	public static void Register ()
	{
		// Each key is a name given to Engine.Load. The three menu scenes share one builder, so
		// loading any of them builds the whole menu with all four canvases.
		Engine.scenes["Splash"] = Splash;
		Engine.scenes["MainMenu"] = Engine.scenes["Vehicleselect"] = Engine.scenes["LevelSelection"] = Menu;
		Engine.scenes["CarLevel"] = CarLevel;
		Engine.scenes["TrainLevel"] = TrainLevel;
	}

	/// <summary>
	/// The parent is set before the local position. If the position were set first, the parent
	/// setter would keep the world pose and store a different local offset. SetActive comes last,
	/// and active false also hides everything later made under this object, because
	/// activeInHierarchy checks the parents.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
	{
		GameObject g = new GameObject (name);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3 (x, y, z);
		g.SetActive (active);
		return g;
	}

	static Text Label (string name, GameObject parent)
	{
		return Make (name, parent).AddComponent<Text> ();
	}

	static Button Button (string name, GameObject parent, UnityAction click)
	{
		// The listener is added after the component, so a tap invokes exactly this click action.
		Button b = Make (name, parent).AddComponent<Button> ();
		b.onClick.AddListener (click);
		return b;
	}

	// A button whose handler takes the event data with the button as the selected object.
	static Button Button (string name, GameObject parent, Action<BaseEventData> click)
	{
		Button b = Make (name, parent).AddComponent<Button> ();
		// The lambda captures b, so selectedObject is always the button that was clicked. That
		// lets one handler serve many buttons, as the twenty level buttons below do.
		b.onClick.AddListener (() => click (new BaseEventData { selectedObject = b.gameObject }));
		return b;
	}

	static void Hold (string name, GameObject parent, UnityAction down, UnityAction up)
	{
		// Down runs on pointerDown and up on pointerUp, which the host's press and release
		// commands fire. This suits controls that act while they are held.
		EventTrigger t = Make (name, parent).AddComponent<EventTrigger> ();
		t.pointerDown.AddListener (down);
		t.pointerUp.AddListener (up);
	}

	static Collider Box (GameObject g, float sx, float sy, float sz, bool trigger = false)
	{
		BoxCollider c = g.AddComponent<BoxCollider> ();
		c.size = new Vector3 (sx, sy, sz);
		// With trigger true, the box is a trigger volume and not a solid collider.
		c.isTrigger = trigger;
		return c;
	}

	static Renderer Paint (GameObject g, string material)
	{
		Renderer r = g.AddComponent<Renderer> ();
		// The material only carries a name, which Show prints and which code can compare.
		r.material = new Material (material);
		return r;
	}

	static GameObject Tagged (GameObject g, string tag)
	{
		// The object is returned so that the call can be nested inside Box or Make, as the props
		// and track builders do.
		g.tag = tag;
		return g;
	}

	static void Splash ()
	{
		Make ("Splash").AddComponent<Splash> ();
		// The loading screen gets a blank placeholder texture named "loading".
		Make ("LoadingScreen").AddComponent<LoadingScreen> ().loadingTexture = new Texture ("loading");
	}

	static void Menu ()
	{
		GameObject camera = Make ("MenuCamera");
		Flying_Camera fly = camera.AddComponent<Flying_Camera> ();
		GameObject menu = Make ("Menu");
		MainMenuBttn_Click click = menu.AddComponent<MainMenuBttn_Click> ();
		// There are four mounts, at x = 0, 50, 100 and 150 with y = 10 and z = -20. They line up
		// with the four canvases below, which sit at the same x values, so alltarget[i] faces
		// allcanvas[i].
		fly.alltarget = new Transform[4];
		for (int i = 0; i < 4; i++)
			fly.alltarget[i] = Make ("Mount" + i, null, i * 50, 10, -20).transform;
		// The camera starts at mount 0, in front of the main menu canvas.
		fly.currentMount = fly.alltarget[0];
		GameObject menuCanvas = Make ("MenuCanvas", null, 0, 10, 0);
		GameObject carCanvas = Make ("CarCanvas", null, 50, 10, 0);
		GameObject levelCanvas = Make ("LevelCanvas", null, 100, 10, 0);
		GameObject exitCanvas = Make ("ExitCanvas", null, 150, 10, 0);
		// The order must match alltarget: 0 is menu, 1 is car, 2 is level, 3 is exit.
		fly.allcanvas = new[] { menuCanvas, carCanvas, levelCanvas, exitCanvas };

		// The warning panel starts inactive under the exit canvas. The Quit button moves the
		// camera to mount 3 and activates the panel.
		GameObject warning = Make ("WarningPanel", exitCanvas, active: false);
		Button ("Yes", warning, click.Quit_app);
		Button ("No", warning, () => { click.warning_cancel (); fly.deactivate (warning); });

		CarSelection cars = carCanvas.AddComponent<CarSelection> ();
		LevelSelection levels = levelCanvas.AddComponent<LevelSelection> ();
		click.warning_panel = warning;
		// Index 0 is the "soundOn" sprite and index 1 is "soundOff".
		click.soundBttnTexture = new[] { new Sprite ("soundOn"), new Sprite ("soundOff") };
		click.carSelection = cars;
		click.levelselection = levels;
		click.flyingCamera = fly;
		click.bgSound = menu.AddComponent<AudioSource> ();
		click.bgSound.clip = new AudioClip ("menu");

		Label ("ScoreText", menuCanvas);
		Button ("Play", menuCanvas, () => { click.setMenuNumber (1); click.play (); });
		// The Image sits on the Sound button's own object, so the menu script holds the picture of
		// the button that calls soundOnOff.
		click.soudnBttn = Button ("Sound", menuCanvas, click.soundOnOff).gameObject.AddComponent<Image> ();
		Button ("Reset", menuCanvas, click.resetGame);
		Button ("MoreGames", menuCanvas, click.Moregames);
		// alltarget[3] is the mount in front of ExitCanvas, where the warning panel lives.
		Button ("Quit", menuCanvas, () => { fly.setMount (fly.alltarget[3]); fly.activate (warning); });

		cars.TotalCoin = Label ("TotalCoin", carCanvas);
		GameObject insufficient = Make ("InsufficientPanel", carCanvas, active: false);
		cars.insufficient = Label ("InsufficientText", insufficient);
		Button ("InsufficientOK", insufficient, () => fly.deactivate (insufficient));
		// There is one lock image, although there are three car models below.
		cars.lockIcon = new[] { Make ("Lock", carCanvas).AddComponent<Image> () };
		cars.buy = Button ("Buy", carCanvas, cars.Buy_bttn);
		// Drive first runs the car script's own handler. It then resets level selection, sets menu
		// number 2 and moves the camera to mount 2, the level canvas.
		cars.drive = Button ("Drive", carCanvas, () => {
			cars.Drive_bttn ();
			levels.ResetGame ();
			click.setMenuNumber (2);
			fly.setMount (fly.alltarget[2]);
		});
		// Each of these arrays holds one entry, the label's object, which sits inside its own
		// panel object.
		cars.CostText = new[] { Label ("CostText", Make ("CostPanel", carCanvas)).gameObject };
		cars.BuyText = new[] { Label ("BuyText", Make ("BuyPanel", carCanvas)).gameObject };
		cars.car = new[] { Make ("Car1Model", carCanvas), Make ("Car2Model", carCanvas), Make ("Car3Model", carCanvas) };
		cars.storePanel = Make ("StorePanel", carCanvas);
		cars.specs = new[] { Make ("SpeedBar", carCanvas).AddComponent<Image> (), Make ("AccBar", carCanvas).AddComponent<Image> (), Make ("BrakeBar", carCanvas).AddComponent<Image> () };
		Button ("Prev", carCanvas, cars.left_bttn);
		Button ("Next", carCanvas, cars.right_bttn);
		// CarBack sets menu number 0 and returns the camera to mount 0, the main menu.
		Button ("CarBack", carCanvas, () => { click.setMenuNumber (0); fly.setMount (fly.alltarget[0]); });

		GameObject levelButtons = Make ("LevelButtons", levelCanvas);
		levels.btnContainer = levelButtons.AddComponent<Image> ();
		// A swipe must cover at least 50 units on an axis to count. The host's "swipe 300 100" (a
		// 200-unit move) clears that on x.
		levels.minSwipeDistX = levels.minSwipeDistY = 50;
		// This makes buttons 1_Level to 20_Level, each with a child Text named "Text". They all
		// share levelLoad, which receives the pressed button through the event data.
		for (int i = 1; i <= 20; i++)
			Label ("Text", Button (i + "_Level", levelButtons, levels.levelLoad).gameObject);
		Button ("LevelPrev", levelCanvas, levels.left_bttn);
		Button ("LevelNext", levelCanvas, levels.right_bttn);
		// LevelBack sets menu number 1, the car menu number that Play also sets.
		Button ("LevelBack", levelCanvas, () => { click.setMenuNumber (1); levels.LevelSelection_Back (); });
	}

	static GameObject CarPrefab (string name, GameObject holder)
	{
		// Each car gets a Rigidbody and a 2 × 1.5 × 4 solid box. The three standard car components
		// start disabled, and CarGameplay and WheelRotation start enabled.
		GameObject car = Make (name, holder);
		car.AddComponent<Rigidbody> ();
		Box (car, 2, 1.5f, 4);
		car.AddComponent<CarGameplay> ();
		car.AddComponent<CarController> ().enabled = false;
		car.AddComponent<CarAudio> ().enabled = false;
		car.AddComponent<CarUserControl> ().enabled = false;
		car.AddComponent<WheelRotation> ();
		return car;
	}

	static GameObject ParkingAreaPrefab (GameObject holder)
	{
		// The bay is a painted bg, a 3 × 2 × 6 inner trigger and four edge triggers 0.5 thick. Top
		// and bottom sit at z ±3.5, spanning 3.25 to 3.75, just past the inner half-length of 3.
		// Left and right sit at x ±2, spanning 1.75 to 2.25, just past the inner half-width of
		// 1.5.
		GameObject bay = Make ("ParkingArea", holder);
		GameObject bg = Make ("bg", bay);
		Paint (bg, "bay");
		GameObject inner = Make ("Inner", bay);
		inner.AddComponent<ParkingTrigger> ();
		Box (inner, 3, 2, 6, true);
		GameObject top = Make ("ParkedoutTopTrigger", bay, 0, 0, 3.5f);
		top.AddComponent<Parking_Top> ();
		Box (top, 3, 2, 0.5f, true);
		GameObject bottom = Make ("ParkingBottom", bay, 0, 0, -3.5f);
		bottom.AddComponent<Parking_Buttom> ();
		Box (bottom, 3, 2, 0.5f, true);
		GameObject left = Make ("ParkingLeft", bay, -2, 0, 0);
		left.AddComponent<Parking_Left> ();
		Box (left, 0.5f, 2, 6, true);
		GameObject right = Make ("ParkingRight", bay, 2, 0, 0);
		right.AddComponent<Parking_Right> ();
		Box (right, 0.5f, 2, 6, true);
		// blinkparking gets the painted bg object, not the bay itself.
		bay.AddComponent<blinkparking> ().go = bg;
		return bay;
	}

	static GameObject PropsPrefab (string name, GameObject holder)
	{
		GameObject props = Make (name, holder);
		// The Obstacle, tagged "collision", is a solid box at x -15. The Checkpoint, tagged
		// "lastPosition", is a trigger at x 15. The barrier at x 40 carries Barrier_ on its child
		// BarrierArm.
		Box (Tagged (Make ("Obstacle", props, -15, 0, 0), "collision"), 4, 2, 4);
		Box (Tagged (Make ("Checkpoint", props, 15, 0, 0), "lastPosition"), 4, 2, 4, true);
		Make ("BarrierArm", Make ("Barrier", props, 40, 0, 0)).AddComponent<Barrier_> ();
		return props;
	}

	static void CarLevel ()
	{
		// Prefabs is inactive, so everything built under it is inactive in the hierarchy. That
		// hides the prefabs from GameObject.Find and FindObjectOfType. Instantiate copies each
		// object's own active flag but gives the copy no parent, so clones come out active.
		GameObject prefabs = Make ("Prefabs", active: false);
		GameObject rig = Make ("GamePlay");
		GamePlay game = rig.AddComponent<GamePlay> ();
		rig.AddComponent<soundControll> ();
		rig.AddComponent<TrollyManagement> ();
		rig.AddComponent<AD> ();
		// This AudioSource starts disabled.
		rig.AddComponent<AudioSource> ().enabled = false;
		game.arrow = Make ("Arrow", rig);
		// The cars are Car1 to Car4, all under the inactive holder.
		game.Players = new GameObject[4];
		for (int i = 0; i < 4; i++)
			game.Players[i] = CarPrefab ("Car" + (i + 1), prefabs);
		// The props are Props1 to Props14.
		game.levelProps = new GameObject[14];
		for (int i = 0; i < 14; i++)
			game.levelProps[i] = PropsPrefab ("Props" + (i + 1), prefabs);
		// Enemy_ holds a single parking bay prefab.
		game.Enemy_ = new[] { ParkingAreaPrefab (prefabs) };
		game._EnemyPosition = Make ("SpawnPoints");
		// There are 22 spawn points under SpawnPoints, at x = 0, 20, …, 420, each painted "spawn".
		for (int i = 0; i < 22; i++)
			Paint (Make ("Spawn" + i, game._EnemyPosition, i * 20, 0, 0), "spawn");
		game.EnemyContainer = Make ("Bays");
		// PropsPosition sits at z 60.
		game.levelPropsPostion = Make ("PropsPosition", null, 0, 0, 60);

		GameObject[] ui = new GameObject[15];
		// This creates 15 slots: 0 LevelComplete, 1 LevelFailed, 2 GameComplete, 3 PausePanel, 4
		// TimeUp, 5 HUD, 6 Loading, 7 Warning, 9 Controls, 10 Tutorial, 11 MoreLife, 12 MoreTime,
		// 13 MoreTimeAd, 14 MoreLifeAd. Slot 8 is null and stays null. Only the HUD, at i == 5,
		// starts active.
		string[] names = { "LevelComplete", "LevelFailed", "GameComplete", "PausePanel", "TimeUp", "HUD", "Loading", "Warning", null, "Controls", "Tutorial", "MoreLife", "MoreTime", "MoreTimeAd", "MoreLifeAd" };
		for (int i = 0; i < ui.Length; i++)
			if (names[i] != null) ui[i] = Make (names[i], active: i == 5);
		game.UI = ui;
		// Score labels go on LevelComplete, LevelFailed, GameComplete and TimeUp, but not on the
		// pause panel.
		foreach (int i in new[] { 0, 1, 2, 4 }) Label ("score_txt", ui[i]);
		// Retry goes on the complete, failed, pause and time-up panels.
		foreach (int i in new[] { 0, 1, 3, 4 }) Button ("Retry", ui[i], game.Retry);
		foreach (int i in new[] { 0, 1, 3 }) Button ("Level", ui[i], game.Level);
		// Every end panel and the pause panel gets a Menu button.
		foreach (int i in new[] { 0, 1, 2, 3, 4 }) Button ("Menu", ui[i], game.Menu);
		Button ("Next", ui[0], game.Next);
		Button ("Resume", ui[3], game.Resume);
		// Quit on the pause panel shows the Warning panel (ui[7]) and hides the pause panel.
		// QuitYes and QuitNo on ui[7] then decide.
		Button ("Quit", ui[3], () => { ui[7].SetActive (true); ui[3].SetActive (false); });
		// AdImage is a button on the pause panel. RandomAd on the same object gets eight
		// placeholder sprites, ad0 to ad7.
		Button adImage = Button ("AdImage", ui[3], game.AD1);
		adImage.gameObject.AddComponent<Image> ();
		RandomAd ad = adImage.gameObject.AddComponent<RandomAd> ();
		ad.AdList = new Sprite[8];
		for (int i = 0; i < 8; i++) ad.AdList[i] = new Sprite ("ad" + i);

		foreach (string text in new[] { "FPS", "parking_txt", "coin_txt", "Distance_mesh" }) Label (text, ui[5]);
		// timer writes "TIME : n" to the Text on its own object, so it must share this label's
		// object.
		Label ("timer_txt", ui[5]).gameObject.AddComponent<timer> ();
		// The health bar is an object with a Slider, stored in game.healthbar.
		game.healthbar = Make ("HealthBar", ui[5]);
		game.healthbar.AddComponent<Slider> ();
		Button ("Pause", ui[5], game.Pause);
		Button ("ResetCar", ui[5], game.resetPostion);
		Button ("QuitYes", ui[7], game.Quit_app);
		Button ("QuitNo", ui[7], game.warning_cancel);

		GameObject manager = Make ("ControlManager");
		ButtonUIevent controls = manager.AddComponent<ButtonUIevent> ();
		GameObject buttonSteering = Make ("ButtonSteering", ui[9]);
		// Index 0 is button steering and index 1 is tilt steering. The Left and Right hold
		// controls live under ButtonSteering, so they belong to the button scheme.
		controls.vehicleControll = new[] { buttonSteering, Make ("TiltSteering", ui[9]) };
		controls.accelObj = Make ("AccelObj", null, 0, 0, -50);
		controls.controlls = ui[9];
		controls.reverseSound = new AudioClip ("reverse");
		Hold ("Left", buttonSteering, controls.LeftDown, controls.LeftUp);
		Hold ("Right", buttonSteering, controls.RightDown, controls.RightUp);
		Hold ("Accelerate", ui[9], controls.AccDown, controls.AccUp);
		// Reverse is released through AccUp, the same release as Accelerate.
		Hold ("Reverse", ui[9], controls.RevDown, controls.AccUp);
		Hold ("Brake", ui[9], controls.BrakeDown, controls.BrakeUp);
		Button ("ChangeControl", ui[9], controls.changeControll);
		controls.CarControllValue = Label ("ControlValue", ui[9]);

		// The order matches vehicleControll: the button tutorial first, then the tilt tutorial.
		game.tut = new[] { Make ("ButtonTutorial", ui[10]), Make ("TiltTutorial", ui[10]) };
		Button ("HideTutorial", ui[10], game.hideTutorial);
		// MoreLife and MoreLifeAd share the same two handlers, and MoreTime and MoreTimeAd share
		// theirs.
		Button ("LifeYes", ui[11], game.getMoreLife);
		Button ("LifeNo", ui[11], game.cancelMoreLife);
		Button ("TimeYes", ui[12], game.getMoreTime);
		Button ("TimeNo", ui[12], game.cancelMoreTime);
		Button ("TimeAdYes", ui[13], game.getMoreTime);
		Button ("TimeAdNo", ui[13], game.cancelMoreTime);
		Button ("LifeAdYes", ui[14], game.getMoreLife);
		Button ("LifeAdNo", ui[14], game.cancelMoreLife);
	}

	static GameObject TrainPrefab (string name, GameObject holder)
	{
		GameObject train = Make (name, holder);
		// The locomotive, tagged "Player", is the train's first child. It is followed by its own 2
		// × 3 × 10 box.
		GameObject locomotive = Tagged (Make ("Locomotive", train), "Player");
		locomotive.AddComponent<Rigidbody> ();
		Box (locomotive, 2, 3, 10);
		locomotive.AddComponent<TrainCollsion> ();
		locomotive.AddComponent<removeTag> ();
		for (int i = 1; i <= 2; i++) {
			// Wagons sit at z -12 and -24. Each is 10 long, so wagon 1 spans -17 to -7 and leaves
			// a gap of 2 behind the locomotive, which spans -5 to 5.
			GameObject wagon = Make ("Wagon" + i, train, 0, 0, -12 * i);
			wagon.AddComponent<Rigidbody> ();
			Box (wagon, 2, 3, 10);
			wagon.AddComponent<TrainCollsion> ();
		}
		return train;
	}

	static GameObject TrainParkingPrefab (GameObject holder)
	{
		GameObject bay = Make ("TrainParking", holder);
		// The bay's stopper sits 7 units ahead of the bay's origin.
		Make ("Stopper", bay, 0, 0, 7).AddComponent<ParkingStoper> ();
		GameObject platformCam = Make ("PlatformCam", bay, 8, 5, 0);
		// The platform camera and its listener start disabled.
		platformCam.AddComponent<Camera> ().enabled = false;
		platformCam.AddComponent<AudioListener> ().enabled = false;
		GameObject trigger = Make ("ParkTrigger", bay);
		trigger.AddComponent<TParkingTrigger> ();
		Paint (trigger, "parkTrigger");
		// The 4 × 4 × 12 trigger is painted "parkTrigger" and has a child named Marker.
		Box (trigger, 4, 4, 12, true);
		Make ("Marker", trigger);
		return bay;
	}

	static Stoper Section (int number, DriveType drive, GameObject track)
	{
		// Sections sit at x = number × 60 with z 200, so section 1 is at 60 and section 5 at 300.
		GameObject section = Make ("Section" + number, track, number * 60, 0, 200);
		Stoper stoper = section.AddComponent<Stoper> ();
		stoper.trainDrive = drive;
		// Only section 5 gets stoper false.
		stoper.stoper = number != 5;
		// The two curves sit at x ±3, tagged "Left_track" and "Right_track", each with a
		// MeshCollider.
		stoper.lCurve = Tagged (Make ("LCurve", section, -3, 0, 0), "Left_track");
		stoper.lCurve.AddComponent<MeshCollider> ();
		stoper.rCurve = Tagged (Make ("RCurve", section, 3, 0, 0), "Right_track");
		stoper.rCurve.AddComponent<MeshCollider> ();
		// The junction, tagged "D", sits at z -8 and holds both curves in its collider array.
		Tagged (Make ("Junction", section, 0, 0, -8), "D").AddComponent<D> ().collider = new[] { stoper.lCurve, stoper.rCurve };
		// Both stops start inactive. Each gets a Post and an Arm with Barrier_.
		stoper.LStop = Make ("LStop", section, -3, 0, 8, false);
		stoper.RStop = Make ("RStop", section, 3, 0, 8, false);
		foreach (GameObject stop in new[] { stoper.LStop, stoper.RStop }) {
			Make ("Post", stop);
			Make ("Arm", stop).AddComponent<Barrier_> ();
		}
		// The sign board starts inactive at (0, 4, -10) and is painted "board". loadGameBg later
		// hands the section its LeftD and RightD materials.
		stoper.SignBoard = Make ("SignBoard", section, 0, 4, -10, false);
		Paint (stoper.SignBoard, "board");
		stoper.stopper = Make ("Stopper", section, 0, 0, 12);
		return stoper;
	}

	static void TrainLevel ()
	{
		GameObject prefabs = Make ("Prefabs", active: false);
		// There are 25 train spawns, at x = 0, 30, …, 720.
		GameObject spawns = Make ("TrainSpawns");
		for (int i = 0; i < 25; i++)
			Make ("TrainSpawn" + i, spawns, i * 30, 0, 0);
		GameObject track = Make ("Track");
		// drives[i] goes to section i + 1, so section 5 is Straight, the same section that gets
		// stoper false.
		DriveType[] drives = { DriveType.FrontLeft, DriveType.FrontRight, DriveType.RearRight, DriveType.RearLeft, DriveType.Straight };
		Stoper[] sections = new Stoper[5];
		for (int i = 0; i < 5; i++)
			sections[i] = Section (i + 1, drives[i], track);
		// This tag is "Collision" with a capital letter, a different string from the car level's
		// "collision".
		Box (Tagged (Make ("TrackObstacle", null, 0, 0, 100), "Collision"), 4, 4, 4);

		GameObject root = Make ("TrainGame");
		TrainGameplay game = root.AddComponent<TrainGameplay> ();
		LoadTrain load = root.AddComponent<LoadTrain> ();
		load.vehiclePostion = spawns;
		// There are two train prefabs and one train bay, all under the inactive holder.
		load.Train = new[] { TrainPrefab ("Train1", prefabs), TrainPrefab ("Train2", prefabs) };
		load.ParkingArea = new[] { TrainParkingPrefab (prefabs) };
		UIHandler handler = root.AddComponent<UIHandler> ();
		audioManager sounds = root.AddComponent<audioManager> ();
		sounds.hornSound = new AudioClip ("horn");
		sounds.buttonSound = new AudioClip ("button");
		root.AddComponent<ScoreManager> ();
		cam cameras = root.AddComponent<cam> ();
		loadGameBg background = root.AddComponent<loadGameBg> ();
		background.LeftD = new Material ("LeftD");
		background.RightD = new Material ("RightD");
		background.tracks = sections;
		root.AddComponent<AD> ();
		root.AddComponent<soundControll> ();
		root.AddComponent<AudioSource> ();

		// The driver camera keeps an enabled listener. The follow camera's listener and camera
		// (GameCamera[1]) start disabled, so one camera and one listener are on at start.
		GameObject driverCam = Make ("DriverCam", root, 0, 3, 4);
		driverCam.AddComponent<AudioListener> ();
		GameObject followCam = Make ("FollowCam", root, 0, 5, -10);
		followCam.AddComponent<AudioListener> ().enabled = false;
		GameObject frontPoint = Make ("FrontPoint", root, 0, 0, 5);
		TrackChanger changer = frontPoint.AddComponent<TrackChanger> ();
		// The train bay reads the velocity of the locomotive's first child, which is this point.
		frontPoint.AddComponent<Rigidbody> ().isKinematic = true;
		// The follow camera tracks FrontPoint, the object that also carries TrackChanger.
		followCam.AddComponent<SmoothFollowCSharp> ().target = frontPoint.transform;
		cameras.GameCamera = new[] { driverCam.AddComponent<Camera> (), followCam.AddComponent<Camera> () };
		cameras.GameCamera[1].enabled = false;

		// All nine panels start inactive, the HUD included, unlike the car level.
		string[] names = { "HUD", "LevelComplete", "LevelFailed", "TimeUp", "PausePanel", "GameComplete", "Loading", "TrackPanel", "Controls" };
		GameObject[] ui = new GameObject[names.Length];
		for (int i = 0; i < ui.Length; i++)
			ui[i] = Make (names[i], active: false);
		handler.UI = ui;
		foreach (string text in new[] { "coin_txt", "level_txt", "score_txt", "parking_txt" }) Label (text, ui[0]);
		Label ("timer_txt", ui[0]).gameObject.AddComponent<timer> ();
		// Each row lists the buttons for the panel with the same index. Null rows (HUD, Loading,
		// TrackPanel) get no btn_ buttons here.
		string[][] buttons = {
			null, new[] { "Next", "Retry", "Level", "Menu" }, new[] { "Retry", "Level", "Menu" }, new[] { "Retry", "Menu" },
			new[] { "Resume", "Retry", "Level", "Menu" }, new[] { "Menu" }, null, null, new[] { "Pause", "CAM", "Horn" }
		};
		for (int i = 1; i < ui.Length; i++) {
			// The loop starts at 1, skipping the HUD. Score labels go on panels 1, 2, 3 and 5, but
			// not on the pause panel (4).
			if (i <= 5 && i != 4) Label ("score_txt", ui[i]);
			foreach (string b in buttons[i] ?? new string[0]) Button ("btn_" + b, ui[i], game.buttonHandler);
		}
		// The track choice buttons live on TrackPanel and call TrackChanger directly.
		Button ("TrackLeft", ui[7], changer.left);
		Button ("TrackRight", ui[7], changer.right);
		GameObject slider = Make ("SpeedSlider", ui[8]);
		slider.AddComponent<Slider> ();
		// Unlike the car level, the controls list holds only the speed slider.
		handler.vehicleControll = new[] { slider };
		TrainSpeedControl speed = Make ("SpeedControl").AddComponent<TrainSpeedControl> ();
		speed.SpeedSlider = slider;
		speed.engineSound = new AudioClip ("engine");
	}
}
