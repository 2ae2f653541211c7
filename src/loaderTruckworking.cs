/*
 * Runs the loader stage. Touching the "park" object, by collision or trigger, sets mainparked.
 * After that, touching an "iceforloader" object hides it and shows the carried ice. A later "park"
 * trigger entry drops a parked ice copy at the carried ice's pose and raises counter. Update
 * reacts to the first drop by showing the loader parking marker and calling LevelComp once.
 */
using UnityEngine;

public class loaderTruckworking : MonoBehaviour {
	bool mainparked;
	bool icepicked;
	public GameObject mainparking;
	public GameObject loaderparking;
	public GameObject parkedice1parking;
	public GameObject parkedice2parking;
	public GameObject loaderice;
	public GameObject parkedice1;
	public GameObject parkedice2;
	bool loadingdone;
	int	counter;
	bool done;
	public GameCompleteScript gamecond;


	// Use this for initialization
	void Start () {
		mainparking = GameObject.Find ("MainParking");
		loaderparking = GameObject.Find("loaderparking");
		parkedice1parking=GameObject.Find("iceloaderdrop1parking");
		parkedice2parking=GameObject.Find("iceloaderdrop2parking");
	}
	
	// Update is called once per frame
	void Update () {
		// The first frame counter is 1 or more, this shows the marker and completes the level,
		// once.
		if(counter>=1 && !done){
			done=true;
			loaderparking.transform.GetChild (0).gameObject.SetActive(true);
			loadingdone=true;
				gamecond.LevelComp();
			}
	}
	void OnCollisionEnter(Collision coll){
		if(coll.gameObject.tag == "park"){
			mainparked=true ;
		}
		if(coll.gameObject.tag == "iceforloader" && mainparked && !icepicked){
			
				coll.gameObject.SetActive(false);
				loaderice.SetActive(true);
				icepicked = true;
			parkedice1parking.transform.GetChild (0).gameObject.SetActive(true);
			}
		}
	void OnTriggerEnter(Collider coll){

		if(coll.gameObject.tag == "park"){
			mainparked=true;
			// This disables the whole MainParking object, not just its marker child.
			mainparking.SetActive(false);
			coll.gameObject.SetActive(false);
			if(loadingdone==true){
				gamecond.LevelComp();
				}
			if(icepicked){
				parkedice1parking.SetActive(false);
				Debug.Log("intatiate");
				parkedice1.SetActive(true);
				// The parked copy takes the carried ice's world position and rotation before the
				// carried ice is hidden.
				parkedice1.transform.position=loaderice.transform.position;
				parkedice1.transform.rotation=loaderice.transform.rotation;
				loaderice.SetActive(false);
				icepicked=false;
				counter++;
				}
		}
	}
}
