using UnityEngine;

public class checkdropedsurface : MonoBehaviour {
	public GameCompleteScript gamecond;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	 void OnCollisionEnter(Collision coll)
	{
	// Touching a Plan surface fails the level only while this object is still Untagged.
	if(coll.gameObject.tag=="Plan"){
			if(this.tag=="Untagged"){
			  gamecond.LevelFail();
			}
		}
	}
}
