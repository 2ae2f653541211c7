using UnityEngine;

public class CameraController : MonoBehaviour {

	/// <summary>
	/// Puts the camera at the vehicle's default camera point, child 0 of its CamerasPos.
	/// </summary>
	public void SetDefaultCamPos (GameObject vehicle) {
		Transform point = vehicle.transform.FindChild ("CamerasPos").GetChild (0);
		transform.position = point.position;
		transform.rotation = point.rotation;
	}
}
