/*
 * Exercises the gameplay scripts one at a time in scenes built by hand. Each test makes the
 * objects a script looks up by name or tag and wires its public fields. It then advances time with
 * Host.Step or Scenes.Run, or sends Unity messages directly, and asserts on active flags, sprites,
 * positions, velocities and pitch. Static flags such as Constants.gameStart outlive a test, so
 * tests that depend on them set them first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScriptTests : SceneTest
{
	/// <summary>
	/// Rounds each component to three decimals so that float drift from stepped motion and rotation
	/// doesn't break tuple equality; for example, a velocity x of 99.99999 compares as 100.
	/// </summary>
	static (float, float, float) Xyz (Vector3 v) => (MathF.Round (v.x, 3), MathF.Round (v.y, 3), MathF.Round (v.z, 3));

	// A level's completion panels and parkings, the first parking's marker shown.
	static GameCompleteScript Level (params string [] parkings)
	{
		foreach (var parking in parkings)
			Scenes.Parking (parking, null, parking == parkings [0]);
		return Scenes.Completion ();
	}

	[Fact]
	public void JeepFiresOnlyAfterTheDialogueEndsThenFlashesSoundsAndShootsABullet ()
	{
		// The assertions below expect clicks to do nothing until the dialogue sends
		// CompleteAnimation, so the flag must start false whatever an earlier test left.
		Constants.gameStart = false;
		var sound = Scenes.Make ("Game play Sound").AddComponent<SoundManager> ();
		var source = sound.gameObject.AddComponent<AudioSource> ();
		sound.fireClip = new AudioClip ();
		var jeep = Scenes.Make ("ArmyJeep").AddComponent<ArmyJeepFire> ();
		jeep.sound = sound;
		jeep.spark = Scenes.Make ("Spark", jeep.gameObject, false);
		jeep.fireBtn = Scenes.Make ("FireButton");
		var button = jeep.fireBtn.AddComponent<Image> ();
		jeep.fireSprite = button.sprite = new Sprite ();
		jeep.firePressed = new Sprite ();
		jeep.bulletFirePosition = Scenes.Make ("FirePoint", jeep.gameObject, position: new Vector3 (0, 1, 2)).transform;
		// Rotating 90 degrees about y turns the fire point's forward from +z to +x, which is why
		// the bullet's velocity is expected as (100, 0, 0).
		jeep.bulletFirePosition.Rotate (new Vector3 (0, 90, 0));
		var dialogue = Scenes.Make ("Dialogue").AddComponent<DialogeCompletionScript> ();
		Host.Step (0.01f);

		// A click before the dialogue completes must leave no trace even 0.2 seconds later: no
		// spark, no one-shot sound and no bullet.
		jeep.FireBtnClick ();
		Scenes.Run (0.2f, 0.01f);
		Assert.False (jeep.spark.activeSelf);
		Assert.Null (source.oneShot);
		Assert.Null (GameObject.Find ("Bulletttt(Clone)"));

		dialogue.gameObject.SendMessage ("CompleteAnimation");
		jeep.FireBtnClick ();
		Assert.True (jeep.spark.activeSelf);
		Assert.Same (jeep.firePressed, button.sprite);
		Assert.Same (sound.fireClip, source.oneShot);
		// The timings are cumulative from the click. The bullet appears between 0.04 and 0.07
		// seconds, the spark goes off between 0.07 and 0.095, and the button gets its normal
		// sprite back between 0.095 and 0.105.
		Host.Step (0.04f);
		Assert.Null (GameObject.Find ("Bulletttt(Clone)"));
		Host.Step (0.03f);
		var bullet = GameObject.Find ("Bulletttt(Clone)");
		Assert.Equal ((0f, 1f, 2f), Xyz (bullet.transform.position));
		Assert.Equal ((100f, 0f, 0f), Xyz (bullet.GetComponent<Rigidbody> ().velocity));
		Assert.True (jeep.spark.activeSelf);
		Host.Step (0.025f);
		Assert.False (jeep.spark.activeSelf);
		Assert.Same (jeep.firePressed, button.sprite);
		Host.Step (0.01f);
		Assert.Same (jeep.fireSprite, button.sprite);
	}

	[Fact]
	public void EnginePitchFollowsThePedalsOfTheMainCarOnly ()
	{
		// Only the object tagged Maincar drives its own pitch; the other car holds gas the whole
		// time, yet its pitch stays at 1.
		var car = Scenes.Make ("Car", tag: "Maincar");
		var pedals = car.AddComponent<CarController> ();
		car.AddComponent<CarAudioController> ().carIdle_audio = car.AddComponent<AudioSource> ();
		var other = Scenes.Make ("OtherCar");
		other.AddComponent<CarController> ().apply_gas = true;
		other.AddComponent<CarAudioController> ().carIdle_audio = other.AddComponent<AudioSource> ();
		var engine = car.GetComponent<AudioSource> ();

		pedals.apply_gas = true;
		// Ten seconds of steady gas settles the pitch between 1.4 and 1.42, and ten seconds
		// without gas settles it between 0.58 and 0.6.
		Scenes.Run (10);
		Assert.InRange (engine.pitch, 1.4f, 1.42f);
		Assert.Equal (1, other.GetComponent<AudioSource> ().pitch);
		pedals.apply_gas = false;
		Scenes.Run (10);
		Assert.InRange (engine.pitch, 0.58f, 0.6f);
		// Gas with the brake held in forward gear keeps the pitch; gas in reverse raises it.
		pedals.apply_gas = pedals.apply_brakes = true;
		Host.Step (0.1f);
		Assert.InRange (engine.pitch, 0.58f, 0.6f);
		pedals.isForwardGear = false;
		Host.Step (0.1f);
		Assert.InRange (engine.pitch, 0.59f, 0.61f);
	}

	[Fact]
	public void TrackTextureScrollsWithTheWheelRpmAndHoldsWhenNearlyStill ()
	{
		var car = Scenes.Make ("Car", tag: "Maincar");
		var pedals = car.AddComponent<CarController> ();
		pedals.wheels = Scenes.Make ("Wheels", car);
		var wheel = Scenes.Make ("Wheel", pedals.wheels).AddComponent<WheelCollider> ();
		var track = Scenes.Make ("Track", car);
		var material = track.AddComponent<Renderer> ().material;
		track.AddComponent<ChangeChainTexture> ();

		// An rpm of 0.1 counts as nearly still and leaves the offset at 0. At -30 the y offset is
		// expected to equal Time.time times the rpm, an absolute value of time rather than a sum
		// over frames; for example, Time.time 0.2 gives -6.
		wheel.rpm = 0.1f;
		Host.Step (0.1f);
		Assert.Equal (0, material.mainTextureOffset.y);
		wheel.rpm = -30;
		Host.Step (0.1f);
		Assert.Equal (Time.time * -30, material.mainTextureOffset.y, 3);
	}

	[Fact]
	public void SlowZonesBehindSetTheMoversSpeed ()
	{
		var truck = Scenes.Make ("Truck");
		var mover = truck.AddComponent<hoMove> ();
		var detect = truck.AddComponent<DetectColliderforspeed> ();
		detect.speed1 = 2;
		detect.speed2 = 5;
		// The zone sits 3 units behind the truck on z. With the slow1 tag it gives the mover
		// speed1, and after retagging to slow2 it gives speed2.
		var zone = Scenes.Make ("Zone", tag: "slow1", position: new Vector3 (0, 0, -3));
		zone.AddComponent<Collider> ();

		Scenes.Run (0.2f);
		Assert.Equal (2, mover.speed);
		var z = truck.transform.position.z;
		Host.Step (0.5f);
		// At speed 2, half a second moves the truck 1 unit along +z (2 × 0.5).
		Assert.Equal (z + 1, truck.transform.position.z, 3);
		zone.tag = "slow2";
		Host.Step (0.1f);
		Assert.Equal (5, mover.speed);
	}

	[Fact]
	public void CraneHooksEachDamagedCarAndParksItThenParksItself ()
	{
		// Parking at MainParking reveals both damaged-car parkings. Each car is then hooked and
		// dropped in turn, and craneparking appears only after both are parked. Entering
		// craneparking shows the level complete panel.
		var complete = Level ("MainParking", "damagecar1parking", "damagecar2parking", "craneparking");
		var crane = Scenes.Make ("Crane").AddComponent<hookworking> ();
		crane.gamecond = complete;
		crane.hook = Scenes.Make ("Hook", crane.gameObject, position: new Vector3 (0, 10, 0));
		crane.hookcar1 = Scenes.Make ("car1", crane.hook, false, position: new Vector3 (1, 8, 0));
		crane.hookcar2 = Scenes.Make ("car2", crane.hook, false, position: new Vector3 (-1, 8, 0));
		crane.damagecar1park = Scenes.Make ("car1parked", active: false);
		crane.damagecar2park = Scenes.Make ("car2parked", active: false);
		// Reach ahead of the hook is 1 while empty and 2 while carrying.
		Vector3 near = new Vector3 (0, 10, 1), ahead = new Vector3 (0, 10, 2);
		Host.Step (0.1f);

		crane.gameObject.SendMessage ("OnTriggerEnter", Scenes.Park ("MainParking"));
		Assert.True (Shown ("damagecar1parking"));
		Assert.True (Shown ("damagecar2parking"));

		foreach (var (car, parking, parked) in new [] { ("car2", "damagecar2parking", crane.damagecar2park), ("car1", "damagecar1parking", crane.damagecar1park) }) {
			// At 2 ahead the car is out of reach of the empty hook and stays active. Moved to 1
			// ahead, it is picked up: the car is hidden and its copy under the hook is shown.
			var damaged = Scenes.Make (car, tag: "damagecar", position: ahead);
			damaged.AddComponent<Collider> ();
			Host.Step (0.1f);
			Assert.True (damaged.activeSelf);
			damaged.transform.position = near;
			Host.Step (0.1f);
			Assert.False (damaged.activeSelf);
			var carried = crane.hook.transform.FindChild (car).gameObject;
			Assert.True (carried.activeSelf);
			// The parking placed 2 ahead is within the loaded reach, so the car is dropped: the
			// carried copy hides and the parked copy appears exactly where the carried one hung.
			GameObject.Find (parking).transform.position = ahead;
			Host.Step (0.1f);
			Assert.False (carried.activeSelf);
			Assert.True (parked.activeSelf);
			Assert.Equal (Xyz (carried.transform.position), Xyz (parked.transform.position));
			// Parking a car never completes the level by itself; completion waits for the crane's
			// own park.
			Assert.False (complete.levelCompletePanel.activeSelf);
		}
		// The craneparking marker is shown only after one more step following the second drop.
		Host.Step (0.1f);
		Assert.True (Shown ("craneparking"));
		crane.gameObject.SendMessage ("OnTriggerEnter", Scenes.Park ("craneparking"));
		Assert.True (complete.levelCompletePanel.activeSelf);
	}

	[Fact]
	public void LoaderPicksIceAfterAParkAndDeliversItToCompleteTheLevel ()
	{
		var complete = Level ("MainParking", "loaderparking", "iceloaderdrop1parking", "iceloaderdrop2parking");
		var loader = Scenes.Make ("Loader").AddComponent<loaderTruckworking> ();
		loader.gamecond = complete;
		loader.loaderice = Scenes.Make ("LoaderIce", loader.gameObject, false, position: new Vector3 (2, 1, 0));
		loader.parkedice1 = Scenes.Make ("ParkedIce", active: false);
		// Collisions are built directly with a settable gameObject and delivered by SendMessage,
		// without any physics contact.
		var ice = new Collision { gameObject = Scenes.Make ("Ice", tag: "iceforloader") };
		Host.Step (0.1f);

		// Ice hit before the loader has touched MainParking is ignored; after that collision, the
		// same ice is picked up and the loader's own ice is shown.
		loader.gameObject.SendMessage ("OnCollisionEnter", ice);
		Assert.True (ice.gameObject.activeSelf);
		loader.gameObject.SendMessage ("OnCollisionEnter", new Collision { gameObject = Scenes.Park ("MainParking").gameObject });
		loader.gameObject.SendMessage ("OnCollisionEnter", ice);
		Assert.False (ice.gameObject.activeSelf);
		Assert.True (loader.loaderice.activeSelf);

		// A single drop places parkedice1 at loaderice's (2, 1, 0). One step later,
		// loaderparking's marker and the level complete panel are both shown without any further
		// park.
		loader.gameObject.SendMessage ("OnTriggerEnter", Scenes.Park ("iceloaderdrop1parking"));
		Assert.True (loader.parkedice1.activeSelf);
		Assert.False (loader.loaderice.activeSelf);
		Assert.Equal ((2f, 1f, 0f), Xyz (loader.parkedice1.transform.position));
		Host.Step (0.1f);
		Assert.True (Shown ("loaderparking"));
		Assert.True (complete.levelCompletePanel.activeSelf);
	}

	[Fact]
	public void TapHereFadesInAndOutInElevenSteps ()
	{
		var fade = Scenes.Make ("TapHere").AddComponent<ImageFadeInOut> ();
		fade.taphere = fade.gameObject.AddComponent<Image> ();
		var tenths = new List<float> ();
		// Alpha is sampled every 0.05 seconds for 6 seconds and recorded in tenths only when it
		// changes. The first 22 changes must read 0 to 10, then 9 down to 0, then 1 as the next
		// fade begins.
		for (int i = 0; i < 120; i++) {
			Host.Step (0.05f);
			var a = MathF.Round (fade.taphere.color.a * 10);
			if (tenths.Count == 0 || tenths [^1] != a)
				tenths.Add (a);
		}
		var expected = Enumerable.Range (0, 11).Concat (Enumerable.Range (0, 10).Reverse ()).Append (1).Select (a => (float)a);
		Assert.Equal (expected, tenths.Take (22));
	}

	[Fact]
	public void CameraFindsTheSoundManagerAndTracksTheDrivenVehicle ()
	{
		var sound = Scenes.Make ("Game play Sound").AddComponent<SoundManager> ();
		var cam = Scenes.Make ("Camera").AddComponent<InternalCamScript> ();
		var truck = Scenes.Make ("Truck", tag: "Trucks");
		var car = Scenes.Make ("Car", tag: "Maincar");
		var body = car.AddComponent<Rigidbody> ();
		body.isKinematic = true;
		// trackedVehicle is private, so it is read through reflection; if the field were renamed,
		// GetField would return null and the test would fail.
		var tracked = typeof (InternalCamScript).GetField ("trackedVehicle", BindingFlags.NonPublic | BindingFlags.Instance);

		// While the Maincar body is kinematic, the camera tracks the Trucks-tagged object. Once
		// the body is no longer kinematic, it switches to the car.
		Host.Step (0.1f);
		Assert.Same (sound, cam.sound1);
		Assert.Same (truck, tracked.GetValue (cam));
		body.isKinematic = false;
		Host.Step (0.1f);
		Assert.Same (car, tracked.GetValue (cam));
	}
}
