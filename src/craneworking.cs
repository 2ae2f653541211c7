/*
 * Each frame, if this crane's upper part sits under the object tagged "Maincar", turns on the
 * excavator control panel and moves the crane from static flags in ExcavatorWorkingToolsInput. The
 * flags pick the part, and three UI sliders found by name pick the direction: above 0.5 turns one
 * way, below 0.5 the other, and exactly 0.5 does nothing. Each part moves only while its
 * localRotation.x is inside its limit.
 */
using UnityEngine;

public class craneworking : MonoBehaviour {
	public GameObject CraneUperPart;
	public GameObject CraneUperBar;
	public GameObject craneextendedbaar;
	public GameObject craneTool;
	public GameObject ExcavaotController;
	float maxspeed = 30f;
	float currentspeed;
	public GameObject scoopexcavate;
	public GameObject drillerexcavate;
	public GameObject cutterexcavate;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {


		// The parent's tag is the test for whether this crane is the vehicle being driven.
		if(CraneUperPart.transform.parent.tag=="Maincar"){
			
			ExcavaotController.SetActive(true);
		if(ExcavatorWorkingToolsInput.rotatecrane==true){
		// The yaw rate in degrees per second is speed × 30. For example, a speed of 0.5 gives
		// 15°/s.
		CraneUperPart.transform.Rotate(new Vector3(0,Time.deltaTime*ExcavatorWorkingToolsInput.speed*maxspeed,0));
		}
		if(ExcavatorWorkingToolsInput.rotateup==true){

				if(GameObject.Find("ExcavatorDipper").GetComponent<UnityEngine.UI.Slider>().value>0.5){
						// localRotation.x is the x component of the quaternion, not an Euler
						// angle, so these limits are quaternion values. The check comes before the
						// step, so a part can pass its limit by one frame's turn.
						if(CraneUperBar.transform.localRotation.x>=-0.1003226){

								  CraneUperBar.transform.Rotate(new Vector3(Time.deltaTime*-15,0,0));
										}
						   }
				if(GameObject.Find ("ExcavatorDipper").GetComponent<UnityEngine.UI.Slider>().value <0.5){

					if(CraneUperBar.transform.localRotation.x<=0.1){
				

				CraneUperBar.transform.Rotate(new Vector3(Time.deltaTime*15,0,0));
					}
				}
		}

		if(ExcavatorWorkingToolsInput.craneextend==true){

				if(GameObject.Find("ExcavatorBoom").GetComponent<UnityEngine.UI.Slider>().value>0.5){
						if(craneextendedbaar.transform.localRotation.x>=-0.4754253){

					craneextendedbaar.transform.Rotate(new Vector3(Time.deltaTime*-15,0,0));
						}
					}
				if(GameObject.Find ("ExcavatorBoom").GetComponent<UnityEngine.UI.Slider>().value <0.5){
					if(craneextendedbaar.transform.localRotation.x<=-0.009537593){
						

						craneextendedbaar.transform.Rotate(new Vector3(Time.deltaTime*15,0,0));
						}
				}
		}

		if(ExcavatorWorkingToolsInput.CraneToolflag==true){

			if(GameObject.Find("ExcavatorTool").GetComponent<UnityEngine.UI.Slider>().value>0.5){
					if(craneTool.transform.localRotation.x>=-0.3603112){
						craneTool.transform.Rotate(new Vector3(Time.deltaTime*-20,0,0));
					}
				}
			if (GameObject.Find ("ExcavatorTool").GetComponent<UnityEngine.UI.Slider>().value < 0.5) {
				if (craneTool.transform.localRotation.x <= 0.9) {
					craneTool.transform.Rotate (new Vector3 (Time.deltaTime * 20, 0, 0));
				}
			}
		}
		}else if(scoopexcavate.tag!="Maincar" && drillerexcavate.tag!="Maincar" && cutterexcavate.tag!="Maincar"){
			// The panel is hidden only when none of the three excavate vehicles is tagged Maincar,
			// so a driven excavator keeps the panel on.
			ExcavaotController.SetActive(false);
		}
	}
}
