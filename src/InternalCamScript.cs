/*
 * Resets the shared static camNum to 1 and finds the SoundManager on the object named "Game play
 * Sound". Each frame it picks the tracked vehicle: an object tagged Maincar whose Rigidbody is not
 * kinematic, or otherwise an object tagged Trucks.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class InternalCamScript : MonoBehaviour {

	public GameObject[] Cameras;
	GameObject trackedVehicle;
	public GameObject TargetVehicle;
	public static int camNum = 1;
	public GameObject intrnalCm;
	public GameObject driverfrontcam;
	public GameObject RightCam;
	public GameObject leftCam;
	public SoundManager sound1;
	// Use this for initialization
	void Start () {
		camNum = 1;
		// An active object with this exact name must exist, or the GetComponent call fails.
		sound1 = (SoundManager)GameObject.Find("Game play Sound").GetComponent("SoundManager");
	}
	
	// Update is called once per frame
	void Update () {
		if (GameObject.FindGameObjectWithTag ("Maincar") && !GameObject.FindGameObjectWithTag ("Maincar").GetComponent<Rigidbody> ().isKinematic) {
			trackedVehicle = GameObject.FindGameObjectWithTag ("Maincar");
		} else {
			// This is null when no object carries the Trucks tag.
			trackedVehicle = GameObject.FindGameObjectWithTag ("Trucks");
		}
	}
	public void IntercamEn()
	{
	}
}
