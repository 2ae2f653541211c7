// Stand-in for the MoPub ad service: it shows no ad, and says what it was asked.
using UnityEngine;

public static class MoPubAds
{
	public static string _interstitialOnSelectionId = "interstitial-on-selection";
	public static string _locSelectionScene = "selection-scene";

	public static void loadAd (string adUnitId, string location) => Debug.Log ("ad stand-in: load " + adUnitId + " at " + location + ", no ad");
	public static void showAd (string adUnitId, string location) => Debug.Log ("ad stand-in: show " + adUnitId + " at " + location + ", no ad");
	public static void hideBanner (bool hide) => Debug.Log ("ad stand-in: hide banner " + hide);
}
