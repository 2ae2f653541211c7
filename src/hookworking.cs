/*
 * Runs the tow stage. Each frame a ray from the hook looks for a "damagecar" object. A hit hides
 * that car, reparents it to the hook and shows the matching hook-carried copy. A later hit on a
 * "park" object swaps that copy for a parked copy at the same pose and counts the car. After two
 * cars the crane parking marker appears, and a "park" trigger entry after that completes the
 * level.
 */
using UnityEngine;

public class hookworking : MonoBehaviour {

	RaycastHit hit;
	public GameObject hook;
	bool damagecarpicked;
	GameObject Mainparking;
	GameObject cardamage1parking;
	GameObject cardamage2parking;
	public GameObject hookcar1;
	public GameObject hookcar2;
	public GameObject damagecar1park;
	public GameObject damagecar2park;
	GameObject  damagecar1;
	GameObject damagecar2;
	GameObject  craneparking;
	public GameCompleteScript gamecond;
	bool doneflag;
	bool done, done1;
	int carcount = 0;
	public float distance=1;
	void Start () {
	Mainparking = GameObject.Find("MainParking");
	cardamage1parking = GameObject.Find("damagecar1parking");
	cardamage2parking = GameObject.Find("damagecar2parking");
	craneparking = GameObject.Find ("craneparking");
	
	}
	
	// Update is called once per frame
	void Update () {

		print("car counter : "+carcount);
		// doneflag makes this run once, on the first frame carcount reaches 2.
		if(carcount==2 && !doneflag){
			craneparking.transform.GetChild (0).gameObject.SetActive(true);
			doneflag=true;
		}
		Debug.DrawRay(hook.transform.position,hook.transform.forward*distance);
		// The ray reaches 1 unit when empty and 2 while carrying a car.
		if(Physics.Raycast(hook.transform.position,hook.transform.forward,out hit,distance))
		{
			print("hit collider in hook : "+hit.collider.tag);
			if(hit.collider.tag == "damagecar" && !damagecarpicked){
				print ("gameobject name : "+ hit.collider.gameObject.name);
				// Untagging stops the same car from being picked again. The name comparison then
				// picks which hook copy to show.
				hit.collider.gameObject.tag="Untagged";
				if (hit.collider.gameObject.name == hookcar2.name) {
					hookcar2.SetActive(true);
				}else if (hit.collider.gameObject.name == hookcar1.name) {
					hookcar1.SetActive(true);
				}
				hit.collider.gameObject.SetActive(false);
				// The hidden car is kept under the hook at a fixed local offset.
				hit.collider.gameObject.transform.parent = hook.transform;
				hit.collider.gameObject.transform.localPosition = new Vector3(11.1f,-11.2f,10.9f);
				damagecarpicked=true;
				distance = 2f;
			}
			if(hit.collider.tag == "park" && damagecarpicked){
				damagecarpicked = false;
				hit.collider.gameObject.SetActive (false);
				carcount++;
				// The hook copy that is active decides which parked copy appears. If hookcar2 is
				// not active, car 1 is assumed.
				if(hookcar2.activeSelf){
					hookcar2.SetActive(false);
					damagecar2park.SetActive(true);
					damagecar2park.transform.position=hookcar2.transform.position;
					damagecar2park.transform.rotation=hookcar2.transform.rotation;
				}
					else {
						hookcar1.SetActive(false);
						damagecar1park.SetActive(true);
						damagecar1park.transform.position=hookcar1.transform.position;
						damagecar1park.transform.rotation=hookcar1.transform.rotation;
					}
				distance = 1f;
			}

		}

	}
	void OnTriggerEnter(Collider coll){
		if (coll.gameObject.tag == "park") {
			// The first park entry hides its trigger. The first entry also shows both damaged-car
			// parking markers, once.
			if (!done1) {
				done1 = true;
				coll.gameObject.SetActive(false);
			}
			if (!done) {
				cardamage1parking.transform.GetChild (0).gameObject.SetActive (true);
				cardamage2parking.transform.GetChild (0).gameObject.SetActive (true);
				done = true;
			}

			if (doneflag) {
				gamecond.LevelComp();
			}
		}
	}
}
