/*
 * Tests of the main menu, car selection and level selection, each driving the game with tap, wait,
 * key and swipe commands through Do and then checking what was printed, which objects are active,
 * UI text and the saved PlayerPrefs. Every test starts from cleared prefs and a fresh start, so
 * prefs set before the first Do are what the menu reads when it appears. Most tests begin with
 * "wait 4" to get past the splash. Restart inside a test starts the game anew but keeps prefs,
 * which is how saved settings are checked across launches.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Game
{
	/// <summary>
	/// Looked up again on every use rather than kept, so it reads the camera that exists when the
	/// assertion runs; currentMount names the mount it is flying to.
	/// </summary>
	static Flying_Camera Camera { get { return Obj ("MenuCamera").GetComponent<Flying_Camera> (); } }

	[Fact]
	public void SplashGivesWayToTheMenuDrawingTheLoadingTexture ()
	{
		// The splash ends between 3.4 and 3.6 seconds: no scene switch is printed by 3.4 s, and
		// within the next 0.2 s the loading texture is drawn just before the menu scene loads.
		Assert.DoesNotContain ("Scene MainMenu", Do ("wait 3.4"));
		Assert.StartsWith ("DrawTexture loading\nScene MainMenu\n", Do ("wait 0.2"));
		Assert.True (Active ("ScoreText"));
	}

	[Fact]
	public void FirstLaunchWritesDefaultsAndShowsTheScore ()
	{
		// Set before the splash ends so the menu shows it; car, car1 and VolumeLevel start
		// cleared, so the values checked below are defaults the menu itself writes.
		PlayerPrefs.SetInt ("TotalScore", 1234);
		Do ("wait 4");
		Assert.Equal ("Score : 1234", Text ("ScoreText"));
		Assert.Equal ((1, 1, 0.5f), (Pref ("car"), Pref ("car1"), PlayerPrefs.GetFloat ("VolumeLevel")));
		Assert.Equal ("soundOn", Obj ("Sound").GetComponent<Image> ().overrideSprite.name);
	}

	[Fact]
	public void SoundButtonMutesAndUnmutes ()
	{
		// soundOnOff 1 means muted; the Restart below shows the menu applies the stored value on
		// the next launch, not only when tapped.
		Do ("wait 4", "tap Sound");
		Assert.True (AudioListener.pause);
		Assert.Equal (1, Pref ("soundOnOff"));
		Assert.Equal ("soundOff", Obj ("Sound").GetComponent<Image> ().overrideSprite.name);
		Restart ();
		Do ("wait 4");
		Assert.True (AudioListener.pause);
		Assert.Equal ("soundOff", Obj ("Sound").GetComponent<Image> ().overrideSprite.name);
		Do ("tap Sound");
		Assert.False (AudioListener.pause);
		Assert.Equal (0, Pref ("soundOnOff"));
	}

	[Fact]
	public void ResetClearsProgressAndRewritesDefaults ()
	{
		PlayerPrefs.SetInt ("TotalScore", 900);
		PlayerPrefs.SetInt ("Coin", 700);
		// Reset zeroes coins and score but writes car1 back as 1, so the first car stays owned.
		Do ("wait 4", "tap Reset");
		Assert.Equal ("Score : 0", Text ("ScoreText"));
		Assert.Equal (0, Pref ("Coin"));
		Assert.Equal (1, Pref ("car1"));
	}

	[Fact]
	public void QuitAsksFirstAndNoCancels ()
	{
		// Quit both opens the warning and flies the camera to Mount3; No closes it and returns to
		// Mount0.
		Do ("wait 4", "tap Quit");
		Assert.True (Active ("WarningPanel"));
		Assert.Equal ("Mount3", Camera.currentMount.name);
		Do ("tap No");
		Assert.False (Active ("WarningPanel"));
		Assert.Equal ("Mount0", Camera.currentMount.name);
		// Yes prints Quit and sets the host's quit flag.
		Assert.Contains ("Quit", Do ("tap Quit", "tap Yes"));
		Assert.True (Host.quit);
	}

	[Fact]
	public void BackKeyFliesToTheExitMountAndBack ()
	{
		Do ("wait 4", "key Escape");
		Assert.Equal ("Mount3", Camera.currentMount.name);
		// Three seconds of flight must bring the camera within 5 units of the mount, not merely
		// target it.
		Do ("wait 3");
		Assert.True ((Obj ("MenuCamera").transform.position - Obj ("Mount3").transform.position).magnitude < 5);
		Do ("key Escape");
		Assert.Equal ("Mount0", Camera.currentMount.name);
	}

	[Fact]
	public void MoreGamesOpensTheStoreUnlessTheWarningIsShown ()
	{
		Assert.Contains ("OpenURL https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en", Do ("wait 4", "tap MoreGames"));
		// While the quit warning is open, MoreGames opens nothing and Play switches no scene.
		Assert.DoesNotContain ("OpenURL", Do ("tap Quit", "tap MoreGames"));
		Assert.DoesNotContain ("Scene", Do ("tap Play", "wait 0.1"));
	}

	[Fact]
	public void CarSelectionBrowsesCarsWithPriceAndLock ()
	{
		Do ("wait 4", "tap Play", "wait 1");
		Assert.Equal ("Mount1", Camera.currentMount.name);
		// Car 1 is the first car, so Prev is disabled there; a tap on a disabled button prints
		// that it is disabled instead of acting.
		Assert.Contains ("Prev is disabled", Do ("tap Prev"));
		Do ("tap Next");
		Assert.True (Active ("Car2Model"));
		Assert.False (Active ("Car1Model"));
		// Car 2 is unowned, so its price 5000 and the lock show; one more Next reaches a car that
		// can't be driven either.
		Assert.Equal ("5000", Text ("CostText"));
		Assert.True (Obj ("Lock").GetComponent<Image> ().enabled);
		Assert.Contains ("Drive is disabled", Do ("tap Next", "tap Drive"));
		Do ("tap Prev");
		// Back on car 1, owned through car1 = 1, the price panel and lock are hidden and the speed
		// bar has width.
		Assert.False (Active ("CostPanel"));
		Assert.False (Obj ("Lock").GetComponent<Image> ().enabled);
		Assert.True (Obj ("SpeedBar").GetComponent<Image> ().rectTransform.sizeDelta.x > 0);
	}

	[Fact]
	public void BuyingTakesThePriceOrSaysCoinsAreTooFew ()
	{
		// One coin short of the 5000 price: the purchase is refused with a panel and car2 stays 0.
		PlayerPrefs.SetInt ("Coin", 4999);
		Do ("wait 4", "tap Play", "wait 1", "tap Next", "tap Buy");
		Assert.True (Active ("InsufficientPanel"));
		Assert.Equal (0, Pref ("car2"));
		Do ("tap InsufficientOK");
		Assert.False (Active ("InsufficientPanel"));

		// With 6000 coins the purchase leaves 6000 − 5000 = 1000, shown in TotalCoin, and an owned
		// car's Buy button is disabled.
		PlayerPrefs.SetInt ("Coin", 6000);
		Do ("tap Play", "wait 1", "tap Next", "tap Buy");
		Assert.Equal ((1000, 1), (Pref ("Coin"), Pref ("car2")));
		Assert.Equal ("1000", Text ("TotalCoin"));
		Assert.False (Active ("BuyPanel"));
		Assert.Contains ("Buy is disabled", Do ("tap Buy"));
	}

	[Fact]
	public void DriveChoosesTheCarAndShowsItsLevels ()
	{
		// Each car keeps its own progress, and a saved value n unlocks levels up to n + 1: car 2
		// with 1 opens level 2 but not 3, car 1 with 3 opens 4 but not 5.
		PlayerPrefs.SetInt ("Car1Level", 3);
		PlayerPrefs.SetInt ("Car2Level", 1);
		PlayerPrefs.SetInt ("car2", 1);
		Do ("wait 4", "tap Play", "wait 1", "tap Next", "tap Drive");
		// Drive saves the chosen car and sets UINumber to 2.
		Assert.Equal ((2, 2), (Pref ("car"), Pref ("UINumber")));
		Assert.Equal ("Mount2", Camera.currentMount.name);
		Assert.True (Obj ("2_Level").GetComponent<Button> ().interactable);
		Assert.False (Obj ("3_Level").GetComponent<Button> ().interactable);
		// CarBack and LevelBack lead back to car 1, whose levels are then shown.
		Do ("tap CarBack", "tap LevelBack", "wait 1", "tap Drive");
		Assert.Equal (1, Pref ("car"));
		Assert.True (Obj ("4_Level").GetComponent<Button> ().interactable);
		Assert.False (Obj ("5_Level").GetComponent<Button> ().interactable);
	}

	[Fact]
	public void LevelPagesTurnByArrowsAndSwipesWithinTwoPages ()
	{
		// Ten levels sit on each of two pages; Prev on the first page and Next on the second leave
		// the page as it is.
		Do ("wait 4", "tap LevelPrev");
		Assert.True (Active ("1_Level"));
		Do ("tap LevelNext", "tap LevelNext");
		Assert.True (Active ("20_Level"));
		Assert.False (Active ("10_Level"));
		// Each level button's first child holds its caption.
		Assert.Equal ("LEVEL 11", Obj ("11_Level").transform.GetChild (0).GetComponent<Text> ().text);
		// A swipe from x 100 to 300 turns back a page, 300 to 260 is too short to turn it, and 300
		// to 100 turns forward but never past the second page.
		Do ("swipe 100 300");
		Assert.True (Active ("10_Level"));
		Do ("swipe 300 260");
		Assert.True (Active ("10_Level"));
		Do ("swipe 300 100", "swipe 300 100");
		Assert.True (Active ("20_Level"));
		Do ("tap LevelPrev");
		Assert.True (Active ("1_Level"));
	}

	[Fact]
	public void LevelButtonsOpenCarOrTrainLevels ()
	{
		// Car1Level 19 unlocks all twenty levels; the chosen number is saved as CurrentLevel and
		// decides the scene.
		PlayerPrefs.SetInt ("Car1Level", 19);
		foreach (var (level, scene) in new[] { (5, "CarLevel"), (6, "TrainLevel"), (19, "CarLevel"), (20, "TrainLevel") }) {
			Do ("wait 4", "tap Play", "wait 1", "tap Drive");
			// Levels above ten are on the second page.
			if (level > 10) Do ("tap LevelNext");
			Assert.Contains ("Scene " + scene, Do ("tap " + level + "_Level", "wait 0.1"));
			Assert.Equal (level, Pref ("CurrentLevel"));
			Restart ();
		}
	}

	[Fact]
	public void LevelBackReturnsToCarSelection ()
	{
		Do ("wait 4", "tap Play", "wait 1", "tap Drive");
		// LevelBack loads the car-selection scene and returns the camera to Mount1.
		Assert.Contains ("Scene Vehicleselect", Do ("tap LevelBack", "wait 0.1"));
		Assert.Equal ("Mount1", Camera.currentMount.name);
	}
}
