using UnityEngine;

/// <summary>
/// Keeps the camera on its target's pose each frame.
/// </summary>
public class SmoothFollowOld : MonoBehaviour {

	Transform target;

	public void SetTarget (Transform t) {
		target = t;
	}

	void LateUpdate () {
		if (target != null) {
			transform.position = target.position;
			transform.rotation = target.rotation;
		}
	}
}
