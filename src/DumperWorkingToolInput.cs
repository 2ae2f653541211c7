/*
 * UI handlers set static flags read by DumperTruckWorking and start a sound. Release recenters
 * both sliders to 0.5, clears the flags and stops the sound.
 */
using UnityEngine;

public class DumperWorkingToolInput : MonoBehaviour
{
	public static bool DumperBackBodyFlag = false;
	public static bool DumperBackBarFlag;

	public SoundManager sound1;

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void ReleaseButton(){
		Debug.Log ("released");
		GameObject.Find ("DumperBack").GetComponent<UnityEngine.UI.Slider> ().value = 0.5f;
		GameObject.Find ("DumperBar").GetComponent<UnityEngine.UI.Slider> ().value = 0.5f;
		// Both flags clear together, so releasing stops body and bar at once.
		DumperBackBodyFlag=false;
		DumperBackBarFlag=false;

		sound1.StopCollisionSound ();
	}

	public void DumperBody(){

		sound1.playCollision ();
		DumperBackBodyFlag = true;
	
	}

	public void DumperBack(){

		sound1.playCollision ();
		DumperBackBarFlag = true;

	}

}
