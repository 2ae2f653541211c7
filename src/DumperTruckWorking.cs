/*
 * Each frame, while the dumper body's parent is tagged Maincar, shows the dumper controls and
 * tilts the back body and back bar from two UI sliders whose touch flags DumperWorkingToolInput
 * sets.
 */
using UnityEngine;

public class DumperTruckWorking : MonoBehaviour
{

	public GameObject DumperBackBody,DumperBackBar,DumperController;



	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		

		if (DumperBackBody.transform.parent.tag == "Maincar") {
			DumperController.SetActive (true);
			if (DumperWorkingToolInput.DumperBackBodyFlag) {

				if (GameObject.Find ("DumperBack").GetComponent<UnityEngine.UI.Slider> ().value > 0.5) {
					// localRotation.x is a quaternion component, not an angle. A slider above 0.5
					// tilts at 10 degrees per second toward the negative limit, a slider below 0.5
					// tilts back toward near zero, and exactly 0.5 holds still.
					if (DumperBackBody.transform.localRotation.x >=-0.4754253f) {
						DumperBackBody.transform.Rotate (new Vector3 (Time.deltaTime * -10, 0, 0));
					}

				}


				if (GameObject.Find ("DumperBack").GetComponent<UnityEngine.UI.Slider> ().value < 0.5) {

					if (DumperBackBody.transform.localRotation.x <= -0.009537593f) {
						DumperBackBody.transform.Rotate (new Vector3 (Time.deltaTime * 10, 0, 0));

					}

				}
			}



			if (DumperWorkingToolInput.DumperBackBarFlag) {

				if (GameObject.Find ("DumperBar").GetComponent<UnityEngine.UI.Slider> ().value > 0.5) {
					if (DumperBackBar.transform.localRotation.x >=-0.6754253f) {
						DumperBackBar.transform.Rotate(new Vector3(Time.deltaTime*-10,0,0));
					}

				}


				if (GameObject.Find ("DumperBar").GetComponent<UnityEngine.UI.Slider> ().value < 0.5) {

					if (DumperBackBar.transform.localRotation.x <= -0.01f) {
						DumperBackBar.transform.Rotate(new Vector3(Time.deltaTime*10,0,0));

					}

				}
			}



		} else {
			// Hides the controls while another vehicle is active.
			DumperController.SetActive (false);

		}
	}
}
