/*
 * Runs the car-parking levels end to end through the test base class Game, driving them with
 * command strings and checking the HUD texts, active panels, saved PlayerPrefs values and car
 * transforms that result. Each Fact opens a level (the last one starts from the menus), acts on it
 * and asserts what the game scripts did. The helper properties read the GamePlay component, the
 * AccelObj position and the HealthBar slider value. Crash and ParkBoth hold the command sequences
 * that several tests reuse, so a change to a level's layout means changing the coordinates there.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CarLevelTests : Game
{
	static GamePlay Level { get { return Obj ("GamePlay").GetComponent<GamePlay> (); } }
	/// <summary>
	/// The tests read the x, y and z of this position as throttle, brake and steering: pressing
	/// Accelerate gives x = 1, Brake gives y = 1, and steering lands in z.
	/// </summary>
	static Vector3 Accel { get { return Obj ("AccelObj").transform.position; } }
	static float Health { get { return Obj ("HealthBar").GetComponent<Slider> ().value; } }

	// Drives car 1 into the obstacle of the level's props at speed.
	string Crash (float speed)
	{
		// Car 1 starts at z = 55 with the given speed along z for 0.4 s, then is stopped and moved
		// back to z = 40. The returned text is searched for Vibrate, and a speed of 20 leaves
		// health at 60.
		return Do ("pos Car1(Clone) -15 0 55", "vel Car1(Clone) 0 0 " + speed, "wait 0.4", "vel Car1(Clone) 0 0 0", "pos Car1(Clone) -15 0 40");
	}

	// Parks the level's two cars in their bays, as level 1 (and level 2, with x = 40) lays them out.
	string ParkBoth (string first = "Car1", string second = "Car2", int x = 0)
	{
		// A 2 s wait after the first car is enough for control to pass to the second car, which
		// the parking test shows happens within 1.6 s. The second bay is 20 to the right, so level
		// 2 with x = 40 uses bays at 40 and 60.
		return Do ("pos " + first + "(Clone) " + x + " 0 0", "wait 2", "pos " + second + "(Clone) " + (x + 20) + " 0 0", "wait 1");
	}

	[Fact]
	public void LevelOneLoadsWithHudCarsBayAndTutorial ()
	{
		// OpenLevel returns the printed output, so the scene-load line can be checked.
		string shown = OpenLevel (1);
		Assert.Contains ("Scene CarLevel", shown);
		Assert.Equal ("Parking Left : 2", Text ("parking_txt"));
		Assert.Equal ("LEVEL : 1", Text ("Distance_mesh"));
		// Level 1 starts with 84 seconds, which is why the time-up tests wait 85.
		Assert.Equal ("TIME : 84", Text ("timer_txt"));
		Assert.Equal ("Player", Obj ("Car1(Clone)").tag);
		Assert.Equal (new Vector3 (100, 0, 0).ToString (), Obj ("Car2(Clone)").transform.position.ToString ());
		Assert.True (Active ("ParkingArea(Clone)"));
		Assert.True (Active ("TiltTutorial"));
		Assert.False (Active ("ButtonTutorial"));
		Do ("tap HideTutorial");
		Assert.False (Active ("Tutorial"));
		Assert.True (Active ("Controls"));
		// Hiding the tutorial saves UIcheck = 1.
		Assert.Equal (1, Pref ("UIcheck"));
	}

	[Fact]
	public void LaterLevelsSkipTheTutorial ()
	{
		// These saved values mark a returning player with car 1 and Controller 1, the button
		// steering that ChangeControl also selects, so the tutorial stays hidden.
		PlayerPrefs.SetString ("_isLoginOnce", "True");
		PlayerPrefs.SetInt ("car", 1);
		PlayerPrefs.SetInt ("Controller", 1);
		OpenLevel (2);
		Assert.False (Active ("Tutorial"));
		Assert.True (Active ("Controls"));
		Assert.True (Active ("ButtonSteering"));
	}

	[Fact]
	public void DriveControlsSetThrottleBrakeAndSteering ()
	{
		OpenLevel (1);
		Do ("tap HideTutorial", "press Accelerate");
		Assert.Equal (1, Accel.x);
		Do ("release Accelerate", "press Brake");
		// With Brake held, the throttle is 0 and the brake is 1.
		Assert.Equal ((0f, 1f), (Accel.x, Accel.y));
		Do ("release Brake", "press Reverse", "axis Vertical 0.25", "tilt 0.5", "wait 0.04");
		// Reverse with a vertical axis of 0.25 gives x = -0.25, and a tilt of 0.5 sets steering z
		// = 0.5 after two frames (0.04 s).
		Assert.Equal ((-0.25f, 0.5f), (Accel.x, Accel.z));
		Do ("axis Vertical 0", "tap ChangeControl");
		Assert.Equal (1, Pref ("Controller"));
		Assert.True (Active ("ButtonSteering"));
		Do ("press Right", "wait 0.2");
		// Button steering eases z toward its target instead of jumping to it: about 0.4 after 0.2
		// s of Right, back near 0 one second after release, and -1 after 2 s of Left.
		Assert.InRange (Accel.z, 0.35f, 0.45f);
		Do ("release Right", "wait 1");
		Assert.InRange (Accel.z, -0.05f, 0.05f);
		Do ("press Left", "wait 2");
		Assert.Equal (-1, Accel.z, 2);
		Do ("press Accelerate", "tap Pause", "wait 0.02");
		// Pausing clears controle_active and the throttle even while Accelerate is still held.
		Assert.False (ButtonUIevent.controle_active);
		Assert.Equal (0, Accel.x);
	}

	[Fact]
	public void ParkingBothCarsCompletesTheLevel ()
	{
		OpenLevel (1);
		// Car 1 standing still at the bay origin parks within 0.1 s, which earns 100 coins and
		// leaves one bay.
		Assert.Contains ("\nParked\n", Do ("pos Car1(Clone) 0 0 0", "wait 0.1"));
		Assert.Equal ("100", Text ("coin_txt"));
		Assert.Equal ("Parking Left : 1", Text ("parking_txt"));
		Assert.False (Active ("Controls"));
		// After 1.5 s control passes to car 2: the parked car is retagged collision and made
		// kinematic, and GamePlay moves under car 2.
		Do ("wait 1.5");
		Assert.Equal ("Player", Obj ("Car2(Clone)").tag);
		Assert.Equal ("collision", Obj ("Car1(Clone)").tag);
		Assert.True (Obj ("Car1(Clone)").GetComponent<Rigidbody> ().isKinematic);
		Assert.Equal (Obj ("Car2(Clone)").transform, Obj ("GamePlay").transform.parent);
		Assert.True (Active ("Controls"));
		Assert.Equal (2, Obj ("Bays").transform.childCount);
		Assert.True (Obj ("Bays").transform.GetChild (1).gameObject.activeSelf);
		Do ("wait 2");
		Assert.False (Obj ("Bays").transform.GetChild (0).gameObject.activeSelf);
		// When car 2 parks in the second bay at x = 20, the level ends and an interstitial ad is
		// shown.
		Assert.Contains ("Interstitial ad shown", Do ("pos Car2(Clone) 20 0 0", "wait 0.1"));
		Assert.True (Active ("LevelComplete"));
		Assert.Equal ((200, 1), (Pref ("Coin"), Pref ("Car1Level")));
		int time = (int)timer.timeLeft;
		// The score is 500 for each of the two cars, plus 100 × 10, plus 10 per whole second left.
		// With 80 s left it is 1000 + 1000 + 800 = 2800.
		Assert.Equal (2 * 500 + 100 * 10 + time * 10, Pref ("TotalScore"));
		Assert.Equal ("Score : " + Pref ("TotalScore"), Text ("score_txt"));
		// Two seconds later the score text switches to the time left.
		Do ("wait 2");
		Assert.Equal ("Time : " + time, Text ("score_txt"));
	}

	[Fact]
	public void ACarParksOnlyStillInsideFacingTheTopEdge ()
	{
		OpenLevel (1);
		// Three attempts that do not park: facing backwards (180° about y), one unit off to the
		// side, and moving at 1 unit/s from z = -20.
		Assert.DoesNotContain ("\nParked\n", Do ("pos Car1(Clone) 0 0 0", "rot Car1(Clone) 0 180 0", "wait 0.5"));
		Assert.DoesNotContain ("\nParked\n", Do ("rot Car1(Clone) 0 0 0", "pos Car1(Clone) -1 0 0", "wait 0.5"));
		Assert.DoesNotContain ("\nParked\n", Do ("pos Car1(Clone) 0 0 -20", "vel Car1(Clone) 0 0 1", "wait 0.5"));
		// While the game is paused, a car standing still in the bay does not park; parking happens
		// only after Resume.
		Do ("tap HideTutorial", "tap Pause", "pos Car1(Clone) 0 0 0", "vel Car1(Clone) 0 0 0", "wait 0.1");
		Assert.Contains ("\nParked\n", Do ("tap Resume", "wait 0.1"));
		Assert.Equal ("Parking Left : 1", Text ("parking_txt"));
	}

	[Fact]
	public void CollisionsTakeLifeAndAnAdGivesItBack ()
	{
		OpenLevel (1);
		// The second crash, at speed 30, brings up the MoreLifeAd panel 1.5 s later.
		Assert.Contains ("Vibrate", Crash (20));
		Assert.Equal (60, Health);
		Crash (30);
		Do ("wait 1.5");
		Assert.True (Active ("MoreLifeAd"));
		Assert.Contains ("Rewarded ad shown: rewardedVideo", Do ("tap LifeAdYes"));
		// The rewarded ad sets health to 40 and returns to the HUD. Declining after another crash
		// fails the level with a TotalScore of 0.
		Assert.Equal (40, Health);
		Assert.True (Active ("HUD"));
		Crash (20);
		Do ("wait 1.5", "tap LifeAdNo");
		Assert.True (Active ("LevelFailed"));
		Assert.Equal (0, Pref ("TotalScore"));
	}

	[Fact]
	public void InTestModeMoreLifeCostsCoins ()
	{
		OpenLevel (1);
		// In Test mode the offer is MoreLife for coins: with 150 coins, accepting costs 100 and
		// sets health to 10, so a crash at speed 10 then fails the level.
		Level.Mode = GamePlay.mode.Test;
		PlayerPrefs.SetInt ("Coin", 150);
		Crash (60);
		Do ("wait 1.5");
		Assert.True (Active ("MoreLife"));
		Do ("tap LifeYes");
		Assert.Equal ((10f, 50), (Health, Pref ("Coin")));
		Crash (10);
		Do ("wait 1.5");
		Assert.True (Active ("LevelFailed"));
	}

	[Fact]
	public void TimeUpOffersMoreTimeByAdOnce ()
	{
		OpenLevel (1);
		// 85 s outlasts the 84 s timer, so MoreTimeAd shows and timeLeft stops at 0. The ad adds
		// 40 s, and once those run out, declining shows TimeUp.
		Do ("wait 85");
		Assert.True (Active ("MoreTimeAd"));
		Assert.Equal (0, timer.timeLeft);
		Assert.Equal ("TIME : 0", Text ("timer_txt"));
		Do ("tap TimeAdYes");
		Assert.Equal (40, timer.timeLeft, 1);
		Do ("wait 40.1", "tap TimeAdNo");
		Assert.True (Active ("TimeUp"));
		Assert.Equal (0, timer.timeLeft);
	}

	[Fact]
	public void InTestModeMoreTimeCostsCoins ()
	{
		OpenLevel (1);
		Level.Mode = GamePlay.mode.Test;
		// In Test mode 100 coins buy 30 s, where the ad gives 40.
		PlayerPrefs.SetInt ("Coin", 100);
		Do ("wait 85", "tap TimeYes");
		Assert.Equal (0, Pref ("Coin"));
		Assert.InRange (timer.timeLeft, 29.9f, 30);
		Do ("wait 30.1");
		Assert.True (Active ("TimeUp"));
	}

	[Fact]
	public void TippingTheCarOverFailsTheLevel ()
	{
		OpenLevel (1);
		// Rolling car 2, which is not the car being driven at the start, by 285° leaves the HUD
		// up. Rolling car 1 by 90° fails the level.
		Do ("rot Car2(Clone) 0 0 285", "wait 0.1");
		Assert.True (Active ("HUD"));
		Do ("rot Car1(Clone) 0 0 90", "wait 0.1");
		Assert.True (Active ("LevelFailed"));
	}

	[Fact]
	public void ResetPutsTheCarBackAtTheCheckpointOrItsStart ()
	{
		OpenLevel (1);
		// With no checkpoint, reset puts the car back at its start (80, 0, 0). After a 0.1 s stop
		// at (15, 0, 60) turned 90°, reset restores that spot and heading and zeroes the velocity.
		Do ("pos Car1(Clone) 50 0 50", "tap ResetCar");
		Assert.Equal (new Vector3 (80, 0, 0).ToString (), Obj ("Car1(Clone)").transform.position.ToString ());
		Do ("pos Car1(Clone) 15 0 60", "rot Car1(Clone) 0 90 0", "wait 0.1", "pos Car1(Clone) 50 0 50", "vel Car1(Clone) 0 0 5", "tap ResetCar");
		Assert.Equal (new Vector3 (15, 0, 60).ToString (), Obj ("Car1(Clone)").transform.position.ToString ());
		Assert.Equal (90, Obj ("Car1(Clone)").transform.eulerAngles.y, 2);
		Assert.Equal (0, Obj ("Car1(Clone)").GetComponent<Rigidbody> ().velocity.magnitude);
	}

	[Fact]
	public void PauseShowsAnAdLinkAndResumeOrEscapeGoesBack ()
	{
		OpenLevel (1);
		// Pause also pauses audio. AdImage opens a store link, Quit asks through Warning, Escape
		// reopens the pause panel, and QuitYes loads LevelSelection.
		Assert.Contains ("Pause", Do ("tap HideTutorial", "tap Pause"));
		Assert.True (Active ("PausePanel"));
		Assert.True (AudioListener.pause);
		Sprite ad = Obj ("AdImage").GetComponent<Image> ().overrideSprite;
		Assert.Contains ("OpenURL https://play.google.com/store/apps/details?id=", Do ("tap AdImage"));
		Assert.StartsWith ("ad", ad.name);
		Do ("tap Quit");
		Assert.True (Active ("Warning"));
		Do ("tap QuitNo");
		Assert.True (Active ("PausePanel"));
		Do ("tap Resume");
		Assert.True (Active ("Controls"));
		Assert.False (AudioListener.pause);
		Do ("key Escape");
		Assert.True (Active ("PausePanel"));
		Assert.Contains ("Scene LevelSelection", Do ("tap Quit", "tap QuitYes", "wait 0.1"));
	}

	[Fact]
	public void EndPanelButtonsLeadOn ()
	{
		OpenLevel (1);
		ParkBoth ();
		// Next from level 1 reloads CarLevel and saves CurrentLevel = 2. Level returns to MainMenu
		// with the 3_Level button active and the menu camera on Mount2.
		Assert.Contains ("Scene CarLevel", Do ("tap Next", "wait 0.1"));
		Assert.Equal (2, Pref ("CurrentLevel"));
		Do ("wait 3", "tap Pause");
		Assert.Contains ("Scene CarLevel", Do ("tap Retry", "wait 0.1"));
		Do ("wait 3", "tap Pause");
		Assert.Contains ("Scene MainMenu", Do ("tap Level", "wait 0.1"));
		Assert.True (Active ("3_Level"));
		Assert.Equal ("Mount2", Obj ("MenuCamera").GetComponent<Flying_Camera> ().currentMount.name);
		PlayerPrefs.SetInt ("CurrentLevel", 2);
		// Level 2 finished in the bays at 40 and 60 leads on to the TrainLevel scene.
		Restart ();
		OpenLevel (2);
		ParkBoth ("Car3", "Car4", 40);
		Assert.Contains ("Scene TrainLevel", Do ("tap Next", "wait 0.1"));
		Restart ();
		OpenLevel (1);
		Do ("rot Car1(Clone) 0 0 90", "wait 0.1");
		// After a failed level, Menu returns to MainMenu and saves UINumber = 0.
		Assert.Contains ("Scene MainMenu", Do ("tap Menu", "wait 0.1"));
		Assert.Equal (0, Pref ("UINumber"));
	}

	[Fact]
	public void CarTwoRaisesItsOwnProgress ()
	{
		PlayerPrefs.SetInt ("Coin", 5000);
		// Starting from the menus with 5000 coins, the second car is bought and driven in level 1.
		// Parking both cars raises only Car2Level, which unlocks 2_Level but not 3_Level.
		Do ("wait 4", "tap Play", "wait 1", "tap Next", "tap Buy", "tap Drive", "wait 1", "tap 1_Level", "wait 3");
		ParkBoth ();
		Assert.Equal ((1, 0), (Pref ("Car2Level"), Pref ("Car1Level")));
		Do ("tap Level", "wait 1");
		Assert.True (Obj ("2_Level").GetComponent<Button> ().interactable);
		Assert.False (Obj ("3_Level").GetComponent<Button> ().interactable);
	}
}
