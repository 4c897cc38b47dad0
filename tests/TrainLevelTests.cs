/*
 * Tests of the train level reached through OpenLevel, which unlocks the level and taps it from the
 * menu. They place and turn the locomotive with pos and rot, advance time with wait, and check
 * track sections, junctions, HUD panels, cameras and the rewards saved in PlayerPrefs. Section1 to
 * Section5 carry a Stoper whose curve, stop, sign and stopper fields show how each piece of track
 * is set. The last test builds a MultiLayerUI on a new GameObject and checks only the EasyTouch
 * pickable layers it edits.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TrainLevelTests : Game
{
	static Vector3 Euler (string name) { return Obj (name).transform.eulerAngles; }
	/// <summary>
	/// A junction's setting is read from the curve's MeshCollider, which can be off while the curve
	/// object stays active.
	/// </summary>
	static bool Collides (GameObject curve) { return curve.GetComponent<MeshCollider> ().enabled; }
	static Stoper Section (int number) { return Obj ("Section" + number).GetComponent<Stoper> (); }

	[Fact]
	public void LevelThreeLoadsTrainBayTracksHudAndControls ()
	{
		Assert.Contains ("Play engine", OpenLevel (3));
		// Positions are compared as printed strings, so tiny float differences don't fail the
		// test; the bay lies 30 units ahead of the 570 spawn.
		Assert.Equal (new Vector3 (570, 0, 0).ToString (), Obj ("Locomotive").transform.position.ToString ());
		Assert.Equal (new Vector3 (600, 0, 0).ToString (), Obj ("TrainParking(Clone)").transform.position.ToString ());
		Assert.Equal (("LEVEL : 3", "P : 1", "COIN : 0"), (Text ("level_txt"), Text ("parking_txt"), Text ("coin_txt")));
		Assert.StartsWith ("TIME : 8", Text ("timer_txt"));
		Assert.True (Active ("SpeedSlider") && Active ("btn_Pause"));
		Assert.False (Active ("Loading"));
		// FrontPoint moves with the locomotive because it is parented to it.
		Assert.Equal (Obj ("Locomotive").transform, Obj ("FrontPoint").transform.parent);
	}

	[Fact]
	public void EachSectionIsSetUpForItsDriveDirection ()
	{
		OpenLevel (3);
		// Front sections collide only on the curve opposite their active stop and show a LeftD or
		// RightD board; rear sections instead activate one curve on the same side as their stop,
		// leave both curves untagged and hide the board.
		Stoper frontLeft = Section (1), frontRight = Section (2), rearRight = Section (3), rearLeft = Section (4), straight = Section (5);
		Assert.Equal ((false, true), (Collides (frontLeft.lCurve), Collides (frontLeft.rCurve)));
		Assert.Equal ("LeftD", frontLeft.SignBoard.GetComponent<Renderer> ().material.name);
		Assert.True (frontLeft.SignBoard.activeSelf && frontLeft.LStop.activeSelf && !frontLeft.RStop.activeSelf);
		Assert.Equal ((true, false), (Collides (frontRight.lCurve), Collides (frontRight.rCurve)));
		Assert.Equal ("RightD", frontRight.SignBoard.GetComponent<Renderer> ().material.name);
		Assert.True (frontRight.RStop.activeSelf && !frontRight.LStop.activeSelf);
		Assert.True (rearRight.lCurve.activeSelf && !rearRight.rCurve.activeSelf && rearRight.LStop.activeSelf);
		Assert.Equal (("Untagged", "Untagged"), (rearRight.lCurve.tag, rearRight.rCurve.tag));
		Assert.False (rearRight.SignBoard.activeSelf);
		Assert.True (!rearLeft.lCurve.activeSelf && rearLeft.rCurve.activeSelf && rearLeft.RStop.activeSelf);
		// The straight section 5 has its stopper off and its curves tagged as tracks, unlike
		// rear-right, whose stopper is on.
		Assert.False (straight.stopper.activeSelf);
		Assert.True (rearRight.stopper.activeSelf);
		Assert.Equal (("Left_track", "Right_track"), (straight.lCurve.tag, straight.rCurve.tag));
	}

	[Fact]
	public void SpeedSliderSetsTheTrainSpeed ()
	{
		OpenLevel (3);
		// Slider 0.6 puts SpeedControl at x 6, ten times the slider value, but 0.01 gives 0 rather
		// than 0.1, so very small values mean a stop.
		Do ("slide SpeedSlider 0.6", "wait 0.02");
		Assert.Equal (6, Obj ("SpeedControl").transform.position.x, 3);
		Do ("slide SpeedSlider 0.01", "wait 0.02");
		Assert.Equal (0, Obj ("SpeedControl").transform.position.x);
	}

	[Fact]
	public void TrackButtonsSwitchTheNearestJunctionUntilItLocks ()
	{
		OpenLevel (3);
		Stoper straight = Section (5);
		// Track buttons work from the driver view opened by btn_CAM; at the start they switch
		// section 5.
		Assert.Contains ("Junction", Do ("tap btn_CAM", "tap TrackLeft"));
		Assert.Equal ((true, false), (Collides (straight.lCurve), Collides (straight.rCurve)));
		Do ("tap TrackRight");
		Assert.Equal ((false, true), (Collides (straight.lCurve), Collides (straight.rCurve)));
		// Once the locomotive is on section 5, its third child loses its tag and the junction
		// locks, so TrackLeft leaves it on the right curve.
		Do ("pos Locomotive 303 0 200", "wait 0.02");
		Assert.Equal ("Untagged", straight.transform.GetChild (2).tag);
		Do ("tap TrackLeft");
		Assert.Equal ((false, true), (Collides (straight.lCurve), Collides (straight.rCurve)));

		Stoper rearRight = Section (3);
		// Near section 3 the same button switches that section instead.
		Do ("pos Locomotive 180 0 170", "tap TrackRight");
		Assert.True (Collides (rearRight.lCurve));
	}

	[Fact]
	public void ParkingTheTrainCompletesTheLevel ()
	{
		OpenLevel (3);
		// Entering the bay at 600 completes level 3: 100 coins, Car1Level raised from 2 to 3, and
		// a score of 500 plus 10 for each whole second left.
		string shown = Do ("pos Locomotive 600 0 0", "wait 0.02");
		Assert.Contains ("Parked In", shown);
		Assert.Contains ("Interstitial ad shown", shown);
		Assert.True (Active ("LevelComplete"));
		Assert.False (Active ("Controls"));
		Assert.Equal ((100, 3), (Pref ("Coin"), Pref ("Car1Level")));
		Assert.Equal (500 + (int)timer.timeLeft * 10, Pref ("TotalScore"));
		// The locomotive turns kinematic, the platform camera goes off and the park trigger is
		// removed.
		Assert.True (Obj ("Locomotive").GetComponent<Rigidbody> ().isKinematic);
		Assert.False (Obj ("PlatformCam").GetComponent<Camera> ().enabled);
		Assert.False (Active ("ParkTrigger"));
		Do ("wait 8");
		Assert.InRange (Obj ("TrainParking(Clone)").transform.GetChild (0).eulerAngles.z, 280, 350);
		// Next loads level 4, which uses the car scene.
		Assert.Contains ("Scene CarLevel", Do ("tap btn_Next", "wait 0.1"));
		Assert.Equal (4, Pref ("CurrentLevel"));
	}

	[Fact]
	public void LevelTwentyEndsOnGameComplete ()
	{
		OpenLevel (20);
		// Level 20 is finished by stopping at four places in turn, 4 × 100 = 400 coins, and as the
		// last level shows GameComplete with a menu button instead of LevelComplete and Next.
		Do ("pos Locomotive 510 0 0", "wait 1", "pos Locomotive 570 0 0", "wait 1", "pos Locomotive 600 0 0", "wait 1", "pos Locomotive 0 0 0", "wait 1");
		Assert.True (Active ("GameComplete") && Active ("btn_Menu"));
		Assert.False (Active ("LevelComplete") || Active ("btn_Next"));
		Assert.Equal (400, Pref ("Coin"));
	}

	[Fact]
	public void CarTwoRaisesItsOwnTrainProgress ()
	{
		PlayerPrefs.SetInt ("Car2Level", 2);
		PlayerPrefs.SetInt ("car2", 1);
		// Driving car 2 raises only Car2Level, from 2 to 3, leaving Car1Level at 0, and its level
		// screen then unlocks level 4.
		Do ("wait 4", "tap Play", "wait 1", "tap Next", "tap Drive", "wait 1", "tap 3_Level", "wait 3", "pos Locomotive 600 0 0", "wait 0.1");
		Assert.Equal ((3, 0), (Pref ("Car2Level"), Pref ("Car1Level")));
		Do ("tap btn_Level", "wait 1");
		Assert.True (Obj ("4_Level").GetComponent<Button> ().interactable);
	}

	[Fact]
	public void DerailingOrHittingAnObstacleFailsTheLevel ()
	{
		OpenLevel (3);
		// Tilting the locomotive 60 degrees about z counts as derailing, and a failed level adds
		// nothing to the score.
		Do ("rot Locomotive 0 0 60", "wait 0.02");
		Assert.True (Active ("LevelFailed"));
		Assert.Equal (0, Pref ("TotalScore"));
		Restart ();
		OpenLevel (3);
		// Running into the obstacle at 0, 0, 100 vibrates and fails the level; Retry reloads the
		// train scene.
		Assert.Contains ("Vibrate", Do ("pos Locomotive 0 0 100", "wait 0.02"));
		Assert.True (Active ("LevelFailed"));
		Assert.Contains ("Scene TrainLevel", Do ("tap btn_Retry", "wait 0.1"));
	}

	[Fact]
	public void TimeUpEndsTheTrainLevel ()
	{
		OpenLevel (3);
		// Ninety seconds outlast the timer; leaving by btn_Menu then sets UINumber to 0.
		Do ("wait 90");
		Assert.True (Active ("TimeUp"));
		Assert.Equal ("Time : 0", Text ("score_txt"));
		Assert.Contains ("Scene MainMenu", Do ("tap btn_Menu", "wait 0.1"));
		Assert.Equal (0, Pref ("UINumber"));
	}

	[Fact]
	public void PauseCameraAndHornAnswer ()
	{
		OpenLevel (3);
		// Pausing zeroes the speed slider and pauses audio; resuming brings back the HUD and
		// controls.
		Do ("slide SpeedSlider 0.5", "tap btn_Pause");
		Assert.True (Active ("PausePanel"));
		Assert.Equal (0, Obj ("SpeedSlider").GetComponent<Slider> ().value);
		Assert.True (AudioListener.pause);
		Do ("tap btn_Resume");
		Assert.True (Active ("HUD") && Active ("Controls"));
		Assert.False (AudioListener.pause);
		// btn_CAM toggles between the follow and driver cameras, with the track panel shown only
		// in the driver view.
		Do ("tap btn_CAM");
		Assert.True (Obj ("DriverCam").GetComponent<Camera> ().enabled);
		Assert.False (Obj ("FollowCam").GetComponent<Camera> ().enabled);
		Assert.True (Active ("TrackPanel"));
		Do ("tap btn_CAM");
		Assert.True (Obj ("FollowCam").GetComponent<AudioListener> ().enabled);
		Assert.False (Active ("TrackPanel"));
		Assert.Contains ("Play horn", Do ("tap btn_Horn"));
		// The first Escape pauses and a second leaves to the menu with UINumber 2.
		Do ("key Escape");
		Assert.True (Active ("PausePanel"));
		Assert.Contains ("Scene MainMenu", Do ("key Escape", "wait 0.1"));
		Assert.Equal (2, Pref ("UINumber"));
	}

	[Fact]
	public void BarriersSwingDownThenUp ()
	{
		OpenLevel (3);
		// Two seconds in, the barrier arm is swung down to a z between 280 and 355; by 13.8 s it
		// is back near 0.
		Do ("wait 2");
		Assert.InRange (Section (1).LStop.transform.GetChild (1).localRotation.eulerAngles.z, 280, 355);
		Do ("wait 11.8");
		float z = Section (1).LStop.transform.GetChild (1).localRotation.eulerAngles.z;
		Assert.True (z < 5 || z > 355);
	}

	[Fact]
	public void FollowCameraTracksTheFrontPoint ()
	{
		OpenLevel (3);
		// After one step the follow camera's x matches the locomotive's 400 to two decimal places.
		Do ("pos Locomotive 400 0 -50", "wait 0.02");
		Assert.Equal (400, Obj ("FollowCam").transform.position.x, 2);
	}

	[Fact]
	public void SpawnPointsMarkedZeroAreTurnedAround ()
	{
		// Level 15 spawns the locomotive at x 90 facing 180 degrees while every bay keeps yaw 0.
		OpenLevel (15);
		Assert.Equal (180, Euler ("Locomotive").y, 2);
		Assert.Equal (new Vector3 (90, 0, 0).ToString (), Obj ("Locomotive").transform.position.ToString ());
		foreach (GameObject bay in Engine.objects.Where (o => o.name == "TrainParking(Clone)"))
			Assert.Equal (0, bay.transform.eulerAngles.y, 2);
	}

	[Fact]
	public void MultiLayerTogglesAddAndRemoveOnlyTheirLayer ()
	{
		MultiLayerUI toggles = new GameObject ("Toggles").AddComponent<MultiLayerUI> ();
		// Starting from mask 1, Layer1 adds bit 8 and Layer3 bit 10, giving 1 + 256 + 1024 = 1281;
		// Layer1(false) clears bit 8, and Layer2(false) on an unset bit leaves the rest, giving
		// 1025.
		EasyTouch.Set3DPickableLayer (1);
		toggles.Layer1 (true);
		toggles.Layer3 (true);
		Assert.Equal (1 | 1 << 8 | 1 << 10, (int)EasyTouch.Get3DPickableLayer ());
		toggles.Layer1 (false);
		toggles.Layer2 (false);
		Assert.Equal (1 | 1 << 10, (int)EasyTouch.Get3DPickableLayer ());
		toggles.SetAutoSelect (true);
		toggles.SetAutoUpdate (true);
		Assert.True (EasyTouch.enableAutoSelect && EasyTouch.autoUpdatePickedObject);
	}
}
