/*
 * Makes the taphere image pulse forever, because fadeIn and fadeOut each start the other when they
 * finish.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class ImageFadeInOut : MonoBehaviour {

	public Image taphere;
	public float fadeInTime = 2f;
	public float fadeOutTime = 2f;
	IEnumerator fadeIn () {
		// This takes eleven steps with alpha 0, 0.1, up to 1, each followed by a wait of
		// fadeInTime/10. With the default of 2 that is 11 × 0.2 = 2.2 s.
		for(float i = 0;i <= 10;i++)
		{
			taphere.color = new Color (taphere.color.r, taphere.color.g, taphere.color.b,i/10);
			yield return new WaitForSeconds(fadeInTime/10);
		}
		// Holds at full opacity for 0.2 s, while fadeOut restarts fadeIn with no pause at zero.
		yield return new WaitForSeconds(0.2f);
		StartCoroutine (fadeOut ());
	}
	IEnumerator fadeOut () {
		for (float i = 10;i >= 0;i--)
		{
			taphere.color = new Color (taphere.color.r, taphere.color.g, taphere.color.b,i/10);
			yield return new WaitForSeconds(fadeOutTime/10);
		}
		StartCoroutine (fadeIn ());
	}
	void Start () {
		StartCoroutine (fadeIn ());
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
