// The engine's part that scene files play in Unity: the objects of each scene, built in code.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Scene indices: the keys of Host.Scenes, and what Host.Load and Application.LoadLevel take.
	/// </summary>
	public const int Selection = 1, Gameplay = 2;

	/// <summary>
	/// Must run before the first Host.Load. An index with no builder gives an empty scene, since
	/// Load clears the objects and skips the build.
	/// </summary>
	public static void Register ()
	{
		Host.Scenes [Selection] = BuildSelection;
		Host.Scenes [Gameplay] = BuildGameplay;
	}

	/// <summary>
	/// Each object joins the host's scene list as it is made. The parent is set before the
	/// position, so position is in world space: a child made at (10, 3, -6) under a parent at (10,
	/// 0, 0) stands there with local position (0, 3, -6). An inactive object is hidden from
	/// GameObject.Find, and its scripts get no frames.
	/// </summary>
	public static GameObject Make (string name, GameObject parent = null, bool active = true, string tag = "Untagged", Vector3 position = default)
	{
		var g = new GameObject (name) { tag = tag };
		g.transform.parent = parent?.transform;
		g.transform.position = position;
		g.SetActive (active);
		return g;
	}

	/// <summary>Runs frames of the given length for that many seconds.</summary>
	public static void Run (float seconds, float frame = 0.1f)
	{
		// Steps while t is below seconds, so the count rounds up: Run (0.2f) is two frames of 0.1,
		// and Run (10.5f) is about 105. Time.time moves by the same total.
		for (float t = 0; t < seconds; t += frame)
			Host.Step (frame);
	}

	/// <summary>Where level picture index stands; the camera maps a tap at that screen point onto it.</summary>
	public static Vector3 Picture (int index) => new Vector3 (index * 2, 0, 0);

	/// <summary>The park trigger of a parking: its child 0, shown as its marker.</summary>
	public static Collider Park (string parking) => GameObject.Find (parking).transform.GetChild (0).GetComponent<Collider> ();

	/// <summary>
	/// The camera at z -10 with no rotation turns a tap at Picture (i) into a ray from (2i, 0, -10)
	/// along +z. That ray enters the unit box of picture i, centred at (2i, 0, 0), after 9.5, and
	/// pictures 2 apart never overlap.
	/// </summary>
	public static void BuildSelection ()
	{
		Make ("Main Camera", tag: "MainCamera", position: new Vector3 (0, 0, -10)).AddComponent<Camera> ();
		var menu = Make ("LevelSelection");
		var music = menu.AddComponent<AudioSource> ();
		music.clip = new AudioClip { name = "menu music" };
		music.Play ();
		var script = menu.AddComponent<LevelSelectionSceneScript> ();
		script.sound_touch = new AudioClip { name = "touch" };
		script.LevelPictures = new GameObject [10];
		script.Locks = new GameObject [10];
		for (int i = 0; i < 10; i++) {
			script.LevelPictures [i] = Make ("Level" + (i + 1) + "Picture", position: Picture (i));
			script.LevelPictures [i].AddComponent<Collider> ();
			// Locks and the loading object start hidden under the menu; FindChild still reaches
			// them, but GameObject.Find does not.
			script.Locks [i] = Make ("Lock" + (i + 1), menu, false);
		}
		script.loading = Make ("Loading", menu, false);
	}

	public static void BuildGameplay ()
	{
		// Objects are listed in creation order and Host.Step calls Start in that order, so
		// Constants' Start runs before every other script's in the first frame.
		Make ("Constants").AddComponent<Constants> ();
		var soundObject = Make ("Game play Sound");
		soundObject.AddComponent<AudioSource> ();
		var sound = soundObject.AddComponent<SoundManager> ();
		sound.fireClip = new AudioClip { name = "fire" };
		sound.workingClip = new AudioClip { name = "working" };
		var complete = Completion ();
		var camera = Make ("Main Camera", tag: "MainCamera");
		camera.AddComponent<Camera> ();
		camera.AddComponent<InternalCamScript> ();
		// Level1 starts inactive: AddComponent under it calls no Awake, and its children are
		// hidden from Find. Its scripts get no Start or Update until LevelManager's Start
		// activates levels [LevelNo - 1].
		var level = Make ("Level1", active: false);
		Make ("LevelManager").AddComponent<LevelManager> ().levels = new [] { level };
		Quarry (level, camera, sound, complete);
	}

	// Level 1: the cutter breaks the big stone, the excavator loads the dumper, the dumper drives it away.
	static void Quarry (GameObject level, GameObject camera, SoundManager sound, GameCompleteScript complete)
	{
		// The camera carries both CameraController and SmoothFollowOld, and the manager holds them
		// along with the GameController, whose SetControllers leaves only the driven Rigidbody
		// non-kinematic.
		var manager = Make ("VehicleManager", level).AddComponent<VehicleManager> ();
		manager.cam = camera.AddComponent<CameraController> ();
		manager.smooth = camera.AddComponent<SmoothFollowOld> ();
		manager.controllers = Make ("GameController", level).AddComponent<GameController> ();
		// The vehicles stand 10 apart on x, so their unit colliders do not meet.
		var cutter = Vehicle ("Cutter", manager, new Vector3 (0, 0, 0));
		var dumper = Vehicle ("Dumper", manager, new Vector3 (10, 0, 0));
		var scoop = Vehicle ("Scoopexcavator", manager, new Vector3 (20, 0, 0));

		// Only MainParking's marker starts shown. Park still reaches a hidden marker through its
		// parent, which stays active.
		Parking ("MainParking", level, true);
		Parking ("cutterparking", level, false);
		Parking ("dumperparking", level, false);
		Parking ("dumperparking2", level, false);
		Make ("bigstone", level, tag: "stone").AddComponent<Collider> ();
		var stones = Make ("PickedStone", level);
		// Three kinematic drop stones; each checkdropedsurface holds the completion script, so a
		// drop can fail the level.
		for (int i = 1; i <= 3; i++) {
			var stone = Make ("Stone" + i, stones, tag: "dropstone");
			stone.AddComponent<Rigidbody> ().isKinematic = true;
			stone.AddComponent<checkdropedsurface> ().gamecond = complete;
		}
		Make ("DustStorm", level).AddComponent<ParticleSystem> ();
		Make ("Plan", level, tag: "Plan");

		var cutting = cutter.AddComponent<cutterworking> ();
		cutting.vehicle = manager;
		cutting.cutter = Make ("Blade", cutter);
		cutting.cutterbtn = Make ("CutterButton", level, false);
		cutting.cutterdialoge = Dialogue ("CutterDialoge", level);
		cutting.drivedialoge = Dialogue ("DriveDialoge", level);

		var bed = dumper.AddComponent<DumperTruckWorking> ();
		bed.DumperBackBody = Make ("BackBody", dumper);
		bed.DumperBackBar = Make ("BackBar", dumper);
		bed.DumperController = Panel ("DumperController", level, "DumperBack", "DumperBar");
		bed.DumperController.AddComponent<DumperWorkingToolInput> ().sound1 = sound;

		var parked = scoop.AddComponent<ScoopWorking> ();
		parked.vehicle = manager;
		// CheckDropedIce on the dumper holds the excavator's ScoopWorking, whose ExcavatorParked
		// flag it can read.
		var loads = dumper.AddComponent<CheckDropedIce> ();
		loads.vehicle = manager;
		loads.scoopparkingcheck = parked;
		loads.gamecond = complete;

		// The arm is parented UpperPart, Dipper, Boom, Bucket in that order, so each part turns
		// with the ones above it.
		var arm = scoop.AddComponent<craneworking> ();
		arm.CraneUperPart = Make ("UpperPart", scoop);
		arm.CraneUperBar = Make ("Dipper", arm.CraneUperPart);
		arm.craneextendedbaar = Make ("Boom", arm.CraneUperBar);
		arm.craneTool = Make ("Bucket", arm.craneextendedbaar);
		arm.ExcavaotController = Panel ("ExcavatorController", level, "ExcavatorUpperRoate", "ExcavatorDipper", "ExcavatorBoom", "ExcavatorTool");
		arm.ExcavaotController.AddComponent<ExcavatorWorkingToolsInput> ().sound1 = sound;
		arm.scoopexcavate = scoop;
		arm.cutterexcavate = cutter;
		// This level has no driller.
		arm.drillerexcavate = cutter;

		// The level starts in the cutter.
		manager.GetVehicle ("Cutter");
	}

	/// <summary>
	/// Every vehicle starts kinematic. CameraController.SetDefaultCamPos reads child 0 of
	/// CamerasPos, here Default, 3 up and 6 back: (10, 3, -6) for the Dumper.
	/// </summary>
	static GameObject Vehicle (string name, VehicleManager manager, Vector3 position)
	{
		var vehicle = Make (name, manager.gameObject, position: position);
		vehicle.AddComponent<Rigidbody> ().isKinematic = true;
		vehicle.AddComponent<Collider> ();
		Make ("Default", Make ("CamerasPos", vehicle), position: position + new Vector3 (0, 3, -6));
		return vehicle;
	}

	/// <summary>
	/// Both panels start hidden; LevelComp and LevelFail show them.
	/// </summary>
	public static GameCompleteScript Completion ()
	{
		var complete = Make ("GameComplete").AddComponent<GameCompleteScript> ();
		complete.levelCompletePanel = Make ("LevelCompletePanel", active: false);
		complete.levelFailPanel = Make ("LevelFailPanel", active: false);
		return complete;
	}

	/// <summary>A parking whose child 0 is its park trigger, shown as its marker.</summary>
	public static void Parking (string name, GameObject level, bool shown) =>
		Make ("Marker", Make (name, level), shown, "park").AddComponent<Collider> ();

	static GameObject Dialogue (string name, GameObject level)
	{
		var dialogue = Make (name, level);
		// The Animation lets scripts play a dialogue clip, and lets callers poll it by name.
		dialogue.AddComponent<Animation> ();
		return dialogue;
	}

	// A controller panel, hidden, with its sliders at rest in the middle.
	static GameObject Panel (string name, GameObject level, params string [] sliders)
	{
		// The panel starts hidden. Each slider starts at 0.5, the middle, which is also where the
		// inputs' release puts them back.
		var panel = Make (name, level, false);
		foreach (var slider in sliders)
			Make (slider, panel).AddComponent<Slider> ().value = 0.5f;
		return panel;
	}
}
