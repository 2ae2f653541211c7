using UnityEngine;

public class GameController : MonoBehaviour {

	/// <summary>The vehicle driven now; only its Rigidbody is not kinematic.</summary>
	public GameObject vehicle;

	public void SetControllers (GameObject next) {
		if (vehicle != null)
			vehicle.GetComponent<Rigidbody> ().isKinematic = true;
		vehicle = next;
		vehicle.GetComponent<Rigidbody> ().isKinematic = false;
	}
}
