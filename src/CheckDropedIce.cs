/*
 * Counts stones landing in the dumper. On reaching a park trigger, it completes the level if the
 * excavator is already parked, or otherwise hands control over to the excavator.
 */
using UnityEngine;

public class CheckDropedIce : MonoBehaviour
{

	public int counter;
	private GameObject dumperparking1,dumperparking2,mainparking;
	public VehicleManager vehicle;
	public ScoopWorking scoopparkingcheck;
	public GameCompleteScript gamecond;

	// Use this for initialization
	void Start ()
	{

		dumperparking2 = GameObject.Find ("dumperparking2");
		dumperparking1 = GameObject.Find ("dumperparking");
		mainparking = GameObject.Find ("MainParking");

	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

//out of parking...need to change vehicle
	void OnTriggerEnter (Collider coll)
	{

		if (coll.gameObject.tag == "park") {
			if (scoopparkingcheck.ExcavatorParked) {
				Debug.Log ("level complete now");
				gamecond.LevelComp ();

			} else{

				dumperparking1.transform.GetChild (0).gameObject.SetActive (false);
				mainparking.transform.GetChild (0).gameObject.SetActive (true);
				// Untagging this object before switching vehicles keeps it from matching any tag
				// check afterwards.
				tag="Untagged";

				vehicle.GetVehicle ("Scoopexcavator");

			}

		}
		 
	}

	void OnCollisionEnter (Collision coll)
	{
            Debug.Log("stone enter in dumper");
		if (coll.gameObject.tag == "DropedIce") {
			counter++;
			// Retagging the stone makes later collisions with it fail both tag checks, so each
			// stone is counted once.
			coll.gameObject.tag = "Untagged";
			Debug.Log ("total stones droped : " + counter);

		}
        if (coll.gameObject.tag == "dropstone") {
            counter++;
            coll.gameObject.tag = "Untagged";
            Debug.Log ("total stones droped : " + counter);

        }
	



	
	}



}
