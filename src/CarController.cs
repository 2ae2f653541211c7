using UnityEngine;

/// <summary>
/// The driven car's pedals and gear, set by the player's input; child 0 of wheels holds a WheelCollider.
/// </summary>
public class CarController : MonoBehaviour {

	public bool isForwardGear = true;
	public bool apply_gas, apply_brakes;
	public GameObject wheels;
}
