/*
 * Bends the looping idle sound's pitch on the Maincar-tagged car from CarController's gas, brake
 * and gear flags each frame.
 */
using UnityEngine;

public class CarAudioController : MonoBehaviour {

	public AudioClip Reversesound,breaksound,accelerationsound,caridle;
	public AudioSource carIdle_audio, race_break_audio;
	private CarController carscript;
	// Use this for initialization
	void Start () {
		if (tag == "Maincar") {
			carscript = GameObject.FindGameObjectWithTag ("Maincar").GetComponent ("CarController") as CarController;
			carIdle_audio.clip = caridle;
			carIdle_audio.playOnAwake = true;
			carIdle_audio.loop = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (carscript != null) {
			// Gas in reverse, or gas without brake in forward gear, raises pitch 0.01 per frame.
			// Gas with brake in forward gear matches neither branch, so the pitch holds.
			if (((carscript.isForwardGear && carscript.apply_gas && !carscript.apply_brakes) || (carscript.apply_gas && !carscript.isForwardGear))) {
				if(carIdle_audio.pitch <= 1.4f)
					carIdle_audio.pitch += 0.01f;
			} else if(!carscript.apply_gas || ((!carscript.apply_gas && !carscript.isForwardGear))){
				if(carIdle_audio.pitch >= 0.6f)
					carIdle_audio.pitch -= 0.02f;
			}
		}
	}
}
