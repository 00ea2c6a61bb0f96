// Stand-in for the ad service's interstitial calls (an outside ad service, not rebuilt): it only prints
// that an interstitial was requested or shown.
using UnityEngine;

public class GoogleMobileAdsDemoScript {

	public static void RequestInterstitial () {
		Debug.Log ("ads: interstitial requested");
	}

	public static void ShowInterstitial () {
		Debug.Log ("ads: interstitial shown");
	}
}
