/*
 * Scrolls this renderer's texture vertically with the rpm of the parent car's first wheel
 * collider, so a chain or track appears to move.
 */
using UnityEngine;

public class ChangeChainTexture : MonoBehaviour {

	private CarController carscript;
	// Use this for initialization
	void Start () {
		if (transform.parent.tag == "Maincar") {
			carscript = transform.parent.GetComponent<CarController>();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (carscript != null) {
			// Rpm within ±0.2 leaves the offset frozen at its last value.
			if (carscript.wheels.transform.GetChild (0).GetComponent<WheelCollider> ().rpm > 0.2
				|| carscript.wheels.transform.GetChild (0).GetComponent<WheelCollider> ().rpm < -0.2) {
				transform.GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0,Time.time*carscript.wheels.transform.GetChild(0).GetComponent<WheelCollider>().rpm);
			}
		}
	}
}
