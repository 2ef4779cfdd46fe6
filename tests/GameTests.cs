using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static: tests run one at a time, and each starts the game anew.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests
{
	static void Play (params string[] lines) { foreach (string line in lines) Program.Run (line); }
	/// <summary>
	/// Finds active objects only, so Assert.Null passes both when the object is gone and when it is
	/// hidden.
	/// </summary>
	static GameObject Find (string name) { return Engine.objects.FirstOrDefault (g => g.name == name && g.activeInHierarchy); }
	/// <summary>
	/// Unlike Find, this counts inactive objects too, so a second hidden menu would still show.
	/// </summary>
	static int Count (string name) { return Engine.objects.Count (g => g.name == name); }
	static Transform Player { get { return Find ("Player").transform; } }
	static AudioSource Sound { get { return Find ("Main Camera").GetComponent<AudioSource> (); } }

	static void StartLevel (int level, bool android = false, string rateUs = "0")
	{
		Program.Start (android);
		// The prefs are set before the menus read them. As the lock test shows, UnlockedLevels 11
		// hides every lock up to Lock12, so any level can be clicked. The last frame lets the game
		// scene load.
		Play ("pref RateUsStatus " + rateUs, "pref UnlockedLevels 11", "click PlayButton", "click " + level, "wait 0.02");
	}

	[Fact]
	public void PlayShowsTheLevelSelection ()
	{
		Program.Start (false);
		Play ("click PlayButton", "wait 0.02");
		Assert.Null (Find ("MainMenu"));
		Assert.NotNull (Find ("LevelSelection"));
	}

	[Fact]
	public void StoreButtonsOpenMarketUrls ()
	{
		Program.Start (false);
		Play ("click RateUsButton", "click MoreAppsButton");
		Assert.Contains (Engine.log, l => l.StartsWith ("OpenURL market://details?id="));
		Assert.Contains (Engine.log, l => l.StartsWith ("OpenURL market://search?q=pub:"));
	}

	[Fact]
	public void MenusSlideInToTheirTargets ()
	{
		Program.Start (false);
		Play ("wait 1");
		Assert.InRange (Find ("PlayButton").transform.position.x, 1.2f, 2.4f);
		Play ("wait 2");
		Assert.Equal (0.6f, Find ("Title").transform.position.y, 3);
		Assert.Equal (1.1f, Find ("MoreAppsButton").transform.position.x, 3);
		Play ("click PlayButton", "wait 3");
		Assert.Equal (0.7f, Find ("Levels").transform.position.y, 3);
		Assert.Equal (-1.2f, Find ("BackButton").transform.position.x, 3);
	}

	[Fact]
	public void UnlockedLevelsHideTheirLocksUpToEleven ()
	{
		Program.Start (false);
		Play ("pref UnlockedLevels 3", "click PlayButton", "wait 0.02");
		Assert.Null (Find ("Lock4"));
		Assert.NotNull (Find ("Lock5"));
		Play ("click BackButton", "pref UnlockedLevels 20", "click PlayButton", "wait 0.02");
		Assert.Equal (11, PlayerPrefs.GetInt ("UnlockedLevels", 0));
		Assert.Null (Find ("Lock12"));
	}

	[Fact]
	public void UnlockedLevelLoadsTheGameAndBackReturnsToTheMenu ()
	{
		Program.Start (false);
		Play ("click PlayButton", "click BackButton", "wait 0.02");
		Assert.NotNull (Find ("MainMenu"));
		Assert.Null (Find ("LevelSelection"));
		Play ("click PlayButton", "click 1");
		Assert.NotNull (Find ("Loading"));
		Play ("wait 0.02");
		Assert.NotNull (Find ("Level01"));
		Assert.Null (Find ("Loading"));
	}

	[Fact]
	public void LockedLevelDoesNothing ()
	{
		Program.Start (false);
		Play ("pref UnlockedLevels 1", "click PlayButton", "click 3", "wait 0.02");
		Assert.NotNull (Find ("LevelSelection"));
		Assert.Null (Find ("Loading"));
		Assert.Null (Find ("Player"));
	}

	[Fact]
	public void LevelStartClearsFlagsPlacesThePlayerAndLoadsTheLevel ()
	{
		Constants.isGameOver = Constants.isGamePause = Constants.isParkingComplete = true;
		StartLevel (5);
		Assert.False (Constants.isGameOver || Constants.isGamePause || Constants.isParkingComplete);
		// These are level 5's row in the Scenes table: x 61.91893, z 228.3668, heading 270, and
		// three targets.
		Assert.Equal (new Vector3 (61.91893f, 0.2468622f, 228.3668f), Player.position);
		Assert.Equal (270, Player.eulerAngles.y);
		Assert.Equal (3, Engine.objects.Count (g => g.tag == "Targets"));
		// The mission description appears between 0.9 and 1.1 seconds into the level.
		Play ("wait 0.9");
		Assert.Null (Find ("Description"));
		Play ("wait 0.2");
		Assert.NotNull (Find ("Description"));
	}

	[Fact]
	public void RateUsMenuOnEvenLevelsUntilRated ()
	{
		StartLevel (2);
		Assert.NotNull (Find ("RateUsMenu"));
		StartLevel (3);
		Assert.Null (Find ("RateUsMenu"));
		StartLevel (2, rateUs: "1");
		Assert.Null (Find ("RateUsMenu"));
	}

	[Fact]
	public void MissionTextShowsForSixSeconds ()
	{
		StartLevel (3);
		Play ("wait 1.1");
		Assert.Equal (Constants.DescriptionPerLevel[3], Find ("Label").GetComponent<UILabel> ().text);
		Play ("wait 6");
		Assert.Null (Find ("Description"));
	}

	[Fact]
	public void PauseStopsTimeWithOneMenu ()
	{
		StartLevel (1);
		// The second click must not add a second menu. With timeScale 0, deltaTime is 0, so a
		// second of full throttle leaves z at its start value.
		Play ("click PauseButton", "click PauseButton", "drive 1 0 1");
		Assert.Equal (1, Count ("PauseMenu"));
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (259.2601f, Player.position.z);
	}

	[Fact]
	public void PauseIsRefusedOnceTheLevelIsFailed ()
	{
		StartLevel (1);
		// Backing up from level 1's start moves +z at 10 units a second toward the cone 5 units
		// behind. It comes within the cone's radius of 1 after 4 units, about 20 frames, so the
		// level fails well inside the second.
		Play ("drive -1 0 1", "click PauseButton");
		Assert.Null (Find ("PauseMenu"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void CameraButtonStepsThroughTheViews ()
	{
		StartLevel (1);
		Transform camera = Find ("Main Camera").transform;
		Vector3 first = camera.position;
		Play ("click CameraButton", "wait 0.02");
		Assert.Equal (Player.position + new Vector3 (0, 40, 0), camera.position);
		Play ("click CameraButton", "wait 0.02");
		Assert.Equal (first, camera.position);
		Assert.DoesNotContain (Engine.log, l => l.Contains ("no receiver"));
	}

	[Fact]
	public void MinimapDrawsPulsingTargetsAndTurnsThePointerAboutItsCentre ()
	{
		StartLevel (2);
		// Level 2 has two targets, so two garbage marks are drawn between the map and the pointer.
		Assert.Equal (new[] { "map", "garbage", "garbage", "pointer" }, Engine.draws.Select (d => d.texture.name));
		float size = Engine.draws[1].rect.width;
		Play ("wait 0.02");
		Assert.True (Engine.draws[1].rect.width > size);
		var pointer = Engine.draws[3];
		// The pointer turns by level 2's heading, 269.3, about a point 7.5 pixels in from its
		// rect's corner on each axis.
		Assert.Equal (269.3f, pointer.angle);
		Assert.Equal (pointer.rect.x + 7.5f, pointer.pivot.x, 3);
		Assert.Equal (pointer.rect.y + 7.5f, pointer.pivot.y, 3);
	}

	[Fact]
	public void MinimapIsHiddenWhilePaused ()
	{
		StartLevel (1);
		Play ("click PauseButton", "wait 0.02");
		Assert.Empty (Engine.draws);
	}

	[Fact]
	public void ThrottleAndSteeringDriveThePlayer ()
	{
		StartLevel (1);
		Play ("drive 1 0 0.5");
		// 25 frames at 10 units a second along forward (0, 0, -1) move the player 5 units, from
		// 259.26 to 254.26. Update sets the velocity before Physics moves the body.
		Assert.Equal (254.26f, Player.position.z, 2);
		Assert.Equal (0.75f, InputControls.soundVariation);
		Play ("drive 1 1 0.5");
		// The turn is 60 × 1 × 1 × 0.02 = 1.2 degrees a frame, and 25 frames make 30 degrees,
		// taking the heading from 180 to 210.
		Assert.Equal (210, Player.eulerAngles.y, 2);
		Play ("wait 0.02");
		// drive clears the axes, so this frame reads throttle 0.
		Assert.Equal (0, InputControls.soundVariation);
	}

	[Fact]
	public void GarbageLotsCountDownAndTheLastClearsTheLevel ()
	{
		StartLevel (2);
		// One second at 10 units a second stops the player on GarbagLot1, 10 units ahead. The
		// short wait lets the lot count and be removed, leaving one of level 2's two lots.
		Play ("drive 1 0 1", "wait 0.1");
		Assert.Equal (1, Constants.totalParkingLots);
		Assert.Null (Find ("GarbagLot1"));
		Assert.Null (Find ("LevelClearMenu"));
		Play ("drive 1 0 1", "wait 0.1");
		Assert.NotNull (Find ("LevelClearMenu"));
		Assert.True (Constants.isParkingComplete);
		Assert.True (Player.rigidbody.isKinematic);
		Assert.Equal ("winning", Sound.played.Single ().name);
	}

	[Fact]
	public void LotReachedTooFastOrFacingWrongDoesNotCount ()
	{
		StartLevel (1);
		Vector3 lot = Find ("ParkingLot").transform.position;
		// Driving 1.2 seconds carries the player 12 units, past the lot 10 ahead at full speed.
		Play ("drive 1 0 1.2", "wait 0.1");
		Assert.False (Constants.isParkingComplete);
		Player.position = lot;
		// The heading is 20 degrees off level 1's 180; the exact 180 below is what counts.
		Player.eulerAngles = new Vector3 (0, 200, 0);
		Play ("wait 0.1");
		Assert.False (Constants.isParkingComplete);
		Player.eulerAngles = new Vector3 (0, 180, 0);
		Play ("wait 0.02");
		Assert.NotNull (Find ("LevelClearMenu"));
	}

	[Fact]
	public void HittingTheConeFailsTheLevelOnce ()
	{
		StartLevel (1);
		Vector3 start = Player.position;
		Play ("drive -1 0 1");
		Assert.NotNull (Find ("LevelFailedMenu"));
		Assert.True (Player.rigidbody.isKinematic);
		Vector3 hit = Player.position;
		// Moving away ends the contact in Physics, and moving back would start a new one. The test
		// checks that a second hit adds neither a menu nor a sound.
		Player.position = start;
		Play ("wait 0.02");
		Player.position = hit;
		Play ("wait 0.02");
		Assert.Equal (1, Count ("LevelFailedMenu"));
		Assert.Equal ("collision", Sound.played.Single ().name);
	}

	[Fact]
	public void EnginePitchFollowsTheThrottleWhilePlaying ()
	{
		StartLevel (1);
		Play ("drive 0.6 0 0.1");
		Assert.Equal (1.3f, Sound.pitch, 3);
		// The reverse drive fails the level on the cone. The later 0.3 throttle is expected not to
		// move the pitch from 1.5.
		Play ("drive -1 0 1", "drive 0.3 0 0.1");
		Assert.Equal (1.5f, Sound.pitch, 3);
	}

	[Fact]
	public void AdsLoadAtStartAndShowAfterAResultOnAndroidOnly ()
	{
		StartLevel (1);
		Assert.DoesNotContain (Engine.log, l => l.StartsWith ("AdsManager"));
		StartLevel (1, android: true);
		Assert.Contains ("AdsManager: StartApp ad loaded", Engine.log);
		// One second of driving reaches the lot; the ad is expected between 1.9 and 2.1 seconds
		// after that.
		Play ("drive 1 0 1", "wait 1.9");
		Assert.DoesNotContain ("AdsManager: StartApp ad shown", Engine.log);
		Play ("wait 0.2");
		Assert.Contains ("AdsManager: StartApp ad shown", Engine.log);
	}

	[Fact]
	public void ArrowRisesThenFallsBack ()
	{
		StartLevel (1);
		float bottom = Find ("Arrow").transform.position.y;
		Play ("wait 1");
		float top = Find ("Arrow").transform.position.y;
		Assert.True (top > bottom + 20);
		Play ("wait 1");
		Assert.True (Find ("Arrow").transform.position.y < top - 20);
	}

	[Fact]
	public void ViewportCameraFollowsItsCorners ()
	{
		StartLevel (1);
		// With the UI camera's size 1, a 1000-pixel-high screen gives 500 pixels a unit. This
		// makes the corner traces in Scenes come out to round viewport numbers.
		Screen.width = Screen.height = 1000;
		Play ("wait 0.02");
		Camera viewport = Find ("Viewport Camera").GetComponent<Camera> ();
		Assert.Equal (0.1f, viewport.rect.x, 4);
		Assert.Equal (0.2f, viewport.rect.y, 4);
		Assert.Equal (0.2f, viewport.rect.width, 4);
		Assert.Equal (0.3f, viewport.rect.height, 4);
		Assert.Equal (0.3f, viewport.orthographicSize, 4);
	}
}
