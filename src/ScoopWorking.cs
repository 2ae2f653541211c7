using UnityEngine;

/// <summary>
/// Parking the driven excavator hands control back to the Dumper and shows the Dumper's last parking.
/// </summary>
public class ScoopWorking : MonoBehaviour {

	public bool ExcavatorParked;
	public VehicleManager vehicle;
	GameObject mainparking, dumperparking2;

	void Start () {
		mainparking = GameObject.Find ("MainParking");
		dumperparking2 = GameObject.Find ("dumperparking2");
	}

	void OnTriggerEnter (Collider coll) {
		if (this.tag == "Maincar" && coll.gameObject.tag == "park") {
			ExcavatorParked = true;
			// Like the cutter's hand-over: Untagged stops this script reacting, and the Dumper drives on.
			tag = "Untagged";
			vehicle.GetVehicle ("Dumper");
			mainparking.transform.GetChild (0).gameObject.SetActive (false);
			dumperparking2.transform.GetChild (0).gameObject.SetActive (true);
		}
	}
}
