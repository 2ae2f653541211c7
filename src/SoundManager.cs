using UnityEngine;

/// <summary>
/// Gameplay sounds on this object's AudioSource: the one-shot fire clip and the looping working sound.
/// </summary>
public class SoundManager : MonoBehaviour {

	public AudioClip fireClip, workingClip;

	public void FireSound () {
		GetComponent<AudioSource> ().PlayOneShot (fireClip);
	}

	public void playCollision () {
		AudioSource source = GetComponent<AudioSource> ();
		source.clip = workingClip;
		source.loop = true;
		source.Play ();
	}

	public void StopCollisionSound () {
		GetComponent<AudioSource> ().Stop ();
	}
}
