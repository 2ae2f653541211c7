/*
 * Handles excavator control buttons. Each press turns its slider into one shared static speed,
 * raises its static flag and starts a sound. Release recenters all four sliders to 0.5, clears
 * every flag and stops the sound.
 */
using UnityEngine;

public class ExcavatorWorkingToolsInput : MonoBehaviour
{
	public static bool rotatecrane = false;
	 public static bool rotateup,craneextend;
	public static bool CraneToolflag;
	/// <summary>
	/// All four controls share this one speed, so the most recent press overwrites it.
	/// </summary>
	public static float speed;

	public SoundManager sound1;

	// Use this for initialization
	void Start ()
	{
		// Static fields keep their values across scene reloads, so Start clears them.
		rotatecrane = false;
	 rotateup = false;
		 craneextend = false;
		CraneToolflag = false;
		speed = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void RoateCrane(){
		// Maps the slider around its 0.5 centre: 0.75 gives 0.75/0.5-1 = 0.5, 0.5 gives 0, and
		// 0.25 gives -0.5.
		speed = GameObject.Find ("ExcavatorUpperRoate").GetComponent<UnityEngine.UI.Slider> ().value/0.5f - 1;
		Debug.Log ("rotate again");
		rotatecrane = true;

		sound1.playCollision ();

	}

	public void RotateOnPressButton(){
		Debug.Log ("in f-u kndfdksfjk-ds-");
	}


	public void ReleaseRotateButton(){
		Debug.Log ("released");
		GameObject.Find ("ExcavatorUpperRoate").GetComponent<UnityEngine.UI.Slider> ().value = 0.5f;
		GameObject.Find ("ExcavatorDipper").GetComponent<UnityEngine.UI.Slider> ().value = 0.5f;
		GameObject.Find ("ExcavatorBoom").GetComponent<UnityEngine.UI.Slider> ().value = 0.5f;
		GameObject.Find ("ExcavatorTool").GetComponent<UnityEngine.UI.Slider> ().value = 0.5f;
		rotatecrane = false;
	 rotateup = false;
		 craneextend = false;
		CraneToolflag = false;

		sound1.StopCollisionSound ();

	}

	public void RotateUp(){

		sound1.playCollision ();
		speed = GameObject.Find ("ExcavatorDipper").GetComponent<UnityEngine.UI.Slider> ().value/0.5f - 1;
		rotateup = true;
	}

	public void CraneExtend(){
		sound1.playCollision ();
		speed = GameObject.Find ("ExcavatorBoom").GetComponent<UnityEngine.UI.Slider> ().value/0.5f - 1;

		 craneextend = true;
	}
	public void CraneTool(){
		sound1.playCollision ();
		speed = GameObject.Find ("ExcavatorTool").GetComponent<UnityEngine.UI.Slider> ().value/0.5f - 1;

		CraneToolflag = true;
	}
}
