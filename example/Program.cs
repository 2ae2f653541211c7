// The start: Unity's part in a console. It loads the scenes, runs frames and delivers the player's taps,
// slider moves and touches, and the physics' trigger and collision contacts; the game's scripts do the rest.
using UnityEngine;
using UnityEngine.UI;

Scenes.Register ();
Host.Load (Scenes.Selection);
Host.Step (0.1f);
// The player taps level 1's picture; the gameplay scene loads and starts level 1 in the cutter.
Host.Tap (Scenes.Picture (0));
Scenes.Run (0.3f);

var vehicles = GameObject.Find ("VehicleManager").transform;
var cutter = vehicles.FindChild ("Cutter").gameObject;
var dumper = vehicles.FindChild ("Dumper").gameObject;
var scoop = vehicles.FindChild ("Scoopexcavator").gameObject;
var stone = GameObject.Find ("bigstone").GetComponent<Collider> ();

cutter.SendMessage ("OnTriggerEnter", Scenes.Park ("MainParking"));
cutter.GetComponent<cutterworking> ().CutterButtonPress ();
cutter.SendMessage ("OnTriggerEnter", stone);
Scenes.Run (10.5f);
cutter.SendMessage ("OnTriggerEnter", Scenes.Park ("cutterparking"));
Scenes.Run (0.2f);

dumper.SendMessage ("OnTriggerEnter", Scenes.Park ("dumperparking"));
Scenes.Run (0.2f);

var arm = GameObject.Find ("ExcavatorController").GetComponent<ExcavatorWorkingToolsInput> ();
GameObject.Find ("ExcavatorDipper").GetComponent<Slider> ().value = 1;
arm.RotateUp ();
Scenes.Run (0.5f);
arm.ReleaseRotateButton ();
var small = GameObject.Find ("PickedStone").transform;
for (int i = 0; i < small.childCount; i++)
	dumper.SendMessage ("OnCollisionEnter", new Collision { gameObject = small.GetChild (i).gameObject });
scoop.SendMessage ("OnTriggerEnter", Scenes.Park ("MainParking"));
Scenes.Run (0.2f);

dumper.SendMessage ("OnTriggerEnter", Scenes.Park ("dumperparking2"));
Scenes.Run (0.2f);

// The level-complete panel's way back to the selection.
Application.LoadLevel (Scenes.Selection);
Scenes.Run (0.2f);
Debug.Log ("Unlocked levels: " + PlayerPrefs.GetInt ("UnLockedLevels") + "; level 2 lock shown: " + GameObject.Find ("LevelSelection").transform.FindChild ("Lock2").gameObject.activeSelf);
