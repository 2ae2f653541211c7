/*
 * Checks level 1's quarry scene by sending the trigger and collision messages the physics would,
 * running frames, and reading back tags, active flags, rotations, sounds and saved prefs. Most
 * tests start from Quarry (). They then hand control over, either with Drive or through the
 * parkings, and check what each vehicle's script did. The arm and bed tests set sliders, call the
 * input methods, run long enough to reach the bounds, and then release. The later tests follow the
 * cutter, dumper and excavator hand-overs through to the completion and fail panels.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class QuarryTests : SceneTest
{
	[Fact]
	public void GetVehicleDrivesTheNamedVehicleAndTheCameraFollowsIt ()
	{
		Quarry ();
		GameObject.Find ("VehicleManager").GetComponent<VehicleManager> ().GetVehicle ("Dumper");
		// A step runs the camera's LateUpdate, so the check covers the follow and not only
		// GetVehicle's first placement. The dumper at (10, 0, 0) puts its point at (10, 3, -6).
		Host.Step (0.1f);

		var dumper = Vehicle ("Dumper");
		Assert.Equal ("Maincar", dumper.tag);
		Assert.False (dumper.GetComponent<Rigidbody> ().isKinematic);
		Assert.True (Vehicle ("Cutter").GetComponent<Rigidbody> ().isKinematic);
		Assert.Equal (Position (dumper.transform.FindChild ("CamerasPos").GetChild (0)), Position (Camera.main.transform));
		// Moving the dumper and stepping again checks that the camera keeps to the moved point,
		// (30, 3, -6).
		dumper.transform.position = new Vector3 (30, 0, 0);
		Host.Step (0.1f);
		Assert.Equal (Position (dumper.transform.FindChild ("CamerasPos").GetChild (0)), Position (Camera.main.transform));
	}

	static Slider Slider (string name) => GameObject.Find (name).GetComponent<Slider> ();
	static AudioSource WorkingSound => GameObject.Find ("Game play Sound").GetComponent<AudioSource> ();

	// Drives the named vehicle alone, as the hand-overs leave it, for two frames: its panel shows, then starts.
	static GameObject Drive (string name)
	{
		// Every vehicle is untagged first, so after GetVehicle only the named one carries a tag,
		// as after a hand-over.
		foreach (var v in new [] { "Cutter", "Dumper", "Scoopexcavator" })
			Vehicle (v).tag = "Untagged";
		GameObject.Find ("VehicleManager").GetComponent<VehicleManager> ().GetVehicle (name);
		Scenes.Run (0.2f);
		return Vehicle (name);
	}

	[Fact]
	public void SceneStartResetsTheSharedFlags ()
	{
		// All flags are set and both counters put at 3 first, so building the scene must clear
		// them.
		Constants.gameplaynow = Constants.gamePause = Constants.BikeCrash = Constants.wrongwaycheck = true;
		Constants.enemyhit = Constants.enemyremoved = Constants.AllcoinPicked = true;
		Constants.dialogeanimCompletion = Constants.gameStart = Constants.tutorial = true;
		Constants.rateuscounter = Constants.laps = 3;
		Quarry ();
		Assert.False (Constants.gameplaynow || Constants.gamePause || Constants.BikeCrash || Constants.wrongwaycheck
			|| Constants.enemyhit || Constants.enemyremoved || Constants.AllcoinPicked
			|| Constants.dialogeanimCompletion || Constants.gameStart || Constants.tutorial);
		Assert.Equal ((0, 0), (Constants.rateuscounter, Constants.laps));
	}

	[Fact]
	public void TheSavedLevelIsTheOneStarted ()
	{
		var first = Scenes.Make ("Level1", active: false);
		var second = Scenes.Make ("Level2", active: false);
		Scenes.Make ("LevelManager").AddComponent<LevelManager> ().levels = new [] { first, second };
		// LevelNo 2 picks levels [1]; with no LevelNo saved, the default of 1 would pick levels
		// [0].
		PlayerPrefs.SetInt ("LevelNo", 2);
		Host.Step (0.1f);
		Assert.True (second.activeSelf);
		Assert.False (first.activeSelf);
	}

	[Fact]
	public void ExcavatorArmMovesWithinItsBoundsWhileDrivenAndStopsOnRelease ()
	{
		Quarry ();
		var scoop = Drive ("Scoopexcavator");
		Assert.True (GameObject.Find ("ExcavatorController").activeSelf);
		var input = GameObject.Find ("ExcavatorController").GetComponent<ExcavatorWorkingToolsInput> ();
		var arm = scoop.GetComponent<craneworking> ();

		Slider ("ExcavatorUpperRoate").value = 0.75f;
		input.RoateCrane ();
		Assert.True (WorkingSound.isPlaying);
		Scenes.Run (1);
		// 0.5 of 30 degrees a second for one second: 15 degrees about y.
		Assert.Equal (MathF.Sin (7.5f * MathF.PI / 180), arm.CraneUperPart.transform.localRotation.y, 3);

		Slider ("ExcavatorDipper").value = 1;
		input.RotateUp ();
		Slider ("ExcavatorBoom").value = 1;
		input.CraneExtend ();
		Slider ("ExcavatorTool").value = 0;
		input.CraneTool ();
		Scenes.Run (20);
		// Twenty seconds lets each part reach its bound. The bounds are quaternion x values, and
		// each range takes the bound with 0.02 to one side.
		Assert.InRange (arm.CraneUperBar.transform.localRotation.x, -0.1003226f - 0.02f, -0.1003226f);
		Assert.InRange (arm.craneextendedbaar.transform.localRotation.x, -0.4754253f - 0.02f, -0.4754253f);
		Assert.InRange (arm.craneTool.transform.localRotation.x, 0.9f, 0.9f + 0.02f);

		input.ReleaseRotateButton ();
		// Release puts every slider back to the middle, clears the four static flags and stops the
		// working sound.
		Assert.All (new [] { "ExcavatorUpperRoate", "ExcavatorDipper", "ExcavatorBoom", "ExcavatorTool" }, s => Assert.Equal (0.5f, Slider (s).value));
		Assert.False (ExcavatorWorkingToolsInput.rotatecrane || ExcavatorWorkingToolsInput.rotateup
			|| ExcavatorWorkingToolsInput.craneextend || ExcavatorWorkingToolsInput.CraneToolflag);
		Assert.False (WorkingSound.isPlaying);

		Drive ("Dumper");
		// Driving another vehicle hides the excavator panel, so Find no longer sees it.
		Assert.Null (GameObject.Find ("ExcavatorController"));
	}

	[Fact]
	public void DumperBedAndBarMoveWithinTheirBoundsWhileDrivenAndStopOnRelease ()
	{
		Quarry ();
		var dumper = Drive ("Dumper");
		var bed = dumper.GetComponent<DumperTruckWorking> ();
		var input = GameObject.Find ("DumperController").GetComponent<DumperWorkingToolInput> ();

		Slider ("DumperBack").value = 1;
		input.DumperBody ();
		Slider ("DumperBar").value = 1;
		input.DumperBack ();
		Assert.True (WorkingSound.isPlaying);
		Scenes.Run (20);
		Assert.InRange (bed.DumperBackBody.transform.localRotation.x, -0.4754253f - 0.02f, -0.4754253f);
		Assert.InRange (bed.DumperBackBar.transform.localRotation.x, -0.6754253f - 0.02f, -0.6754253f);
		Slider ("DumperBack").value = 0;
		// Forty seconds at 0 lowers the body back near its rest, within about 0.01 of zero.
		Scenes.Run (40);
		Assert.InRange (bed.DumperBackBody.transform.localRotation.x, -0.009537593f, 0.001f);

		input.ReleaseButton ();
		// As with the excavator, release centres both sliders, clears both flags and stops the
		// sound.
		Assert.Equal ((0.5f, 0.5f), (Slider ("DumperBack").value, Slider ("DumperBar").value));
		Assert.False (DumperWorkingToolInput.DumperBackBodyFlag || DumperWorkingToolInput.DumperBackBarFlag);
		Assert.False (WorkingSound.isPlaying);

		Drive ("Cutter");
		Assert.Null (GameObject.Find ("DumperController"));
	}

	[Fact]
	public void CutterFirstParkShowsTheButtonThenTenSecondsInTheStoneBreaksIt ()
	{
		Quarry ();
		var cutter = Vehicle ("Cutter");
		var dust = GameObject.Find ("DustStorm").GetComponent<ParticleSystem> ();
		var stone = GameObject.Find ("bigstone");
		var small = GameObject.Find ("PickedStone").transform;
		// The first park at MainParking shows the cutter button, plays the cutter dialogue and
		// hides that marker.
		cutter.SendMessage ("OnTriggerEnter", Scenes.Park ("MainParking"));
		Assert.True (GameObject.Find ("CutterButton").activeSelf);
		Assert.True (GameObject.Find ("CutterDialoge").GetComponent<Animation> ().IsPlaying ("dialogeAnimation"));
		Assert.False (Shown ("MainParking"));

		cutter.GetComponent<cutterworking> ().CutterButtonPress ();
		cutter.SendMessage ("OnTriggerEnter", stone.GetComponent<Collider> ());
		// At 9.8 seconds in the stone the big stone still stands and the dust has grown; 0.4
		// seconds later it is gone, so the break falls in between.
		Scenes.Run (9.8f);
		Assert.True (stone.activeSelf);
		Assert.True (dust.startSize > 10);
		Scenes.Run (0.4f);
		Assert.False (stone.activeSelf);
		for (int i = 0; i < small.childCount; i++)
			Assert.False (small.GetChild (i).GetComponent<Rigidbody> ().isKinematic);
		Assert.True (GameObject.Find ("DriveDialoge").GetComponent<Animation> ().IsPlaying ("dialogeAnimation"));
		Assert.True (Shown ("cutterparking"));
		Assert.Null (GameObject.Find ("CutterButton"));
		var grown = dust.startSize;
		// One more frame shows the dust shrinking once the cutting has ended.
		Host.Step (0.1f);
		Assert.True (dust.startSize < grown);

		// Parking at cutterparking hands over to the Dumper and shows its parking.
		cutter.SendMessage ("OnTriggerEnter", Scenes.Park ("cutterparking"));
		Assert.Equal ("Untagged", cutter.tag);
		Assert.Equal ("Maincar", Vehicle ("Dumper").tag);
		Assert.True (Shown ("dumperparking"));
	}

	[Fact]
	public void CuttingNeedsTheButtonShownAndStartsOverWhenTheCutterLeavesTheStone ()
	{
		Quarry ();
		var cutter = Vehicle ("Cutter");
		var stone = GameObject.Find ("bigstone");
		// Without the first park the button stays hidden, so 11 seconds in the stone does not
		// break it.
		cutter.SendMessage ("OnTriggerEnter", stone.GetComponent<Collider> ());
		Scenes.Run (11);
		Assert.True (stone.activeSelf);

		cutter.SendMessage ("OnTriggerEnter", Scenes.Park ("MainParking"));
		cutter.SendMessage ("OnTriggerEnter", stone.GetComponent<Collider> ());
		Scenes.Run (6);
		// Leaving and entering again restarts the count: 12 seconds in all is not enough, but 10.5
		// seconds after the new entry is.
		cutter.SendMessage ("OnTriggerExit", stone.GetComponent<Collider> ());
		cutter.SendMessage ("OnTriggerEnter", stone.GetComponent<Collider> ());
		Scenes.Run (6);
		Assert.True (stone.activeSelf);
		Scenes.Run (4.5f);
		Assert.False (stone.activeSelf);
	}

	[Fact]
	public void DumperCountsEachStoneOnceAndHandsOverUntilTheExcavatorHasParked ()
	{
		Quarry ();
		var dumper = Drive ("Dumper");
		var loads = dumper.GetComponent<CheckDropedIce> ();
		var stone = GameObject.Find ("Stone1");
		var ice = Scenes.Make ("ice", tag: "DropedIce");
		// Stone1 and the ice each hit twice. The count of 2 shows each object counted once,
		// whether it is tagged dropstone or DropedIce.
		foreach (var load in new [] { stone, stone, ice, ice })
			dumper.SendMessage ("OnCollisionEnter", new Collision { gameObject = load });
		Assert.Equal (2, loads.counter);

		// Before the excavator has parked, dumperparking hands over to it, shows MainParking and
		// completes nothing.
		dumper.SendMessage ("OnTriggerEnter", Scenes.Park ("dumperparking"));
		var scoop = Vehicle ("Scoopexcavator");
		Assert.Equal (("Untagged", "Maincar"), (dumper.tag, scoop.tag));
		Assert.True (Shown ("MainParking"));
		Assert.Null (GameObject.Find ("LevelCompletePanel"));

		scoop.SendMessage ("OnTriggerEnter", Scenes.Park ("MainParking"));
		Assert.True (scoop.GetComponent<ScoopWorking> ().ExcavatorParked);
		Assert.Equal (("Maincar", "Untagged"), (dumper.tag, scoop.tag));
		Assert.True (Shown ("dumperparking2"));

		// After the excavator parks, dumperparking2 completes the level, and LevelComp raises
		// UnLockedLevels to LevelNo + 1.
		dumper.SendMessage ("OnTriggerEnter", Scenes.Park ("dumperparking2"));
		Assert.True (GameObject.Find ("GameComplete").GetComponent<GameCompleteScript> ().levelCompletePanel.activeSelf);
		Assert.Equal (2, PlayerPrefs.GetInt ("UnLockedLevels"));
	}

	[Fact]
	public void CompletingAnEarlierLevelKeepsLaterLevelsOpen ()
	{
		Quarry ();
		// LevelComp only ever raises UnLockedLevels, so a saved 5 stays.
		PlayerPrefs.SetInt ("UnLockedLevels", 5);
		GameObject.Find ("GameComplete").GetComponent<GameCompleteScript> ().LevelComp ();
		Assert.Equal (5, PlayerPrefs.GetInt ("UnLockedLevels"));
	}

	[Fact]
	public void AnUntaggedDropTouchingTheGroundFailsTheLevelAndATaggedOneDoesNot ()
	{
		Quarry ();
		var fail = GameObject.Find ("GameComplete").GetComponent<GameCompleteScript> ().levelFailPanel;
		var ground = new Collision { gameObject = GameObject.Find ("Plan") };
		// Stone1 keeps its dropstone tag, and touching Plan does nothing; Stone2, once untagged,
		// shows the fail panel.
		GameObject.Find ("Stone1").SendMessage ("OnCollisionEnter", ground);
		Assert.False (fail.activeSelf);
		GameObject.Find ("Stone2").tag = "Untagged";
		GameObject.Find ("Stone2").SendMessage ("OnCollisionEnter", ground);
		Assert.True (fail.activeSelf);
	}
}
