/*
 * Makes a named child the player's vehicle by tagging it "Maincar". It then points the camera, the
 * controls and the smooth follow at that vehicle, with the follow target being the first child of
 * its CamerasPos child.
 */
using UnityEngine;

public class VehicleManager : MonoBehaviour {

	public CameraController cam;
	public GameController controllers;
	public SmoothFollowOld smooth;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void GetVehicle(string name)
	{
		transform.FindChild(name).transform.tag="Maincar";
		cam.SetDefaultCamPos(transform.FindChild(name).gameObject);
		controllers.SetControllers(transform.FindChild(name).gameObject);
		smooth.SetTarget(transform.FindChild(name).gameObject.transform.FindChild("CamerasPos").transform.GetChild(0));
	}
}
