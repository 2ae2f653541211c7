/*
 * Runs the cutter stage. Entering a "park" trigger shows the cutter button and dialog. Holding the
 * button spins the cutter and grows a dust particle system. Touching a "stone" trigger while the
 * button is visible starts a cuttersec-second timer, and leaving the stone cancels it. When the
 * timer ends, the big stone is hidden, the small stone pieces are handed to physics and the next
 * parking marker appears. A later park entry hands control to the vehicle named "Dumper".
 */
using UnityEngine;
using System.Collections;

public class cutterworking : MonoBehaviour {

	public GameObject cutterbtn;
	public GameObject cutter;
	public GameObject particles;
	bool	playparticles;
	bool	cutterbtnPress;
	float  cuttersec=10;
	bool cuttingdone;
	public GameObject Mainparking;
	public GameObject cutterparking;
	public GameObject dumperparking;
	public VehicleManager vehicle;
	GameObject bigstone;
	GameObject smallstone;
	public GameObject cutterdialoge;
	public GameObject drivedialoge;
	public GameObject particle;
	bool done;
	bool done1;
	// Use this for initialization
	void Start () {
		 // GameObject.Find returns only active objects, so these must be active when Start runs.
		 bigstone= GameObject.Find("bigstone");
		 smallstone = GameObject.Find("PickedStone");
		particles=GameObject.Find("DustStorm");
		Mainparking = GameObject.Find("MainParking");
		cutterparking = GameObject.Find ("cutterparking");
		dumperparking = GameObject.Find ("dumperparking");

	}
	
	// Update is called once per frame
	void Update () {
		print("doen1 : "+done1);
		print("playpartcles : "+playparticles);
		print("cutterbtnPress : "+cutterbtnPress);
		print("start size : "+particles.GetComponent<ParticleSystem>().startSize);
		if(this.tag=="Maincar"){
			if(playparticles && cutterbtnPress){
				// Pressing while over the stone grows the dust by 0.1 per frame, up to just over
				// 25. It shrinks by 0.3 per frame, to just below 1, only when both flags are
				// false. If only one flag is set, the size stays as it is.
				if(particles.GetComponent<ParticleSystem>().startSize<=25){
					print("add in start size");
					particles.GetComponent<ParticleSystem>().startSize +=0.1f;
				}
			}else if(!playparticles && !cutterbtnPress){
					if(particles.GetComponent<ParticleSystem>().startSize>=1){
					print("neg in start size");
						particles.GetComponent<ParticleSystem>().startSize -=0.3f;
					}
				}

			if(cutterbtnPress){
				// Turns by timeScale + 20 degrees each frame, so it scales with frame rate. At
				// timeScale 1 that is 21° per frame.
				cutter.transform.Rotate(new Vector3(Time.timeScale+20,0,0));
			}
		}
	}
	IEnumerator MoveToNextTask()
	{
		// Fires only if the cutter stays in the stone trigger for the whole wait, because
		// OnTriggerExit stops the coroutine.
		yield return new WaitForSeconds(cuttersec);
		print("Move To Next Task");
		cutterbtn.SetActive(false);
		drivedialoge.GetComponent<Animation>().Play("dialogeAnimation");
		cutterparking.transform.GetChild (0).gameObject.SetActive (true);
		cuttingdone =true;
		bigstone.SetActive(false);
		playparticles=false;
		cutterbtnPress=false;
		for(int i=0 ; i < smallstone.transform.childCount ; i++){
			// Turning off isKinematic lets each stone piece fall and collide under physics.
			smallstone.transform.GetChild(i).GetComponent<Rigidbody>().isKinematic=false;
		}

	}
	void OnTriggerEnter(Collider coll){
		if (this.tag == "Maincar") {
			// Each entry starts a new timer, and the button must already be showing.
			if (coll.gameObject.tag == "stone" && cutterbtn.activeSelf) {
				playparticles = true;
				StartCoroutine (MoveToNextTask ());
			}
			if (coll.gameObject.tag == "park") {
				// done1 and done make the button and the cutter dialog appear only on the first
				// park entry.
				if (!done1) {
					cutterbtn.SetActive (true);
					done1 = true;
				}
				Mainparking.transform.GetChild (0).gameObject.SetActive (false);
				coll.gameObject.SetActive (false);
				if (!done) {
					done = true;
					cutterdialoge.GetComponent<Animation> ().Play ("dialogeAnimation");
				}
				if (cuttingdone == true) {
					// Dropping the tag switches off this script's Update and trigger logic.
					// GetVehicle then tags the dumper as Maincar.
					this.tag = "Untagged";
					vehicle.GetVehicle ("Dumper");
					cutterparking.transform.GetChild (0).gameObject.SetActive (false);
					dumperparking.transform.GetChild (0).gameObject.SetActive (true);
				}
			}
		}
	}
	void OnTriggerExit(Collider coll){
		if (coll.gameObject.tag == "stone") {
			playparticles=false;
			// StopAllCoroutines cancels every coroutine on this component, so re-entering the
			// stone restarts the full wait.
			StopAllCoroutines();
		}
	}
	public void CutterButtonPress(){
		print("cutter button press");
		cutterbtnPress = true;

	}
	public void CutterButtonRelease(){
		cutterbtnPress = false;
	}
}
