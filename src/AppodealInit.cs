/*
 * Initializes the Appodeal SDK at Start for interstitial and banner ads, after turning off its
 * location and storage permission checks.
 */
using UnityEngine;
using AppodealAds.Unity.Api;

public class AppodealInit : MonoBehaviour {

	private string appKey = "YOUR_APPODEAL_APP_KEY";

	void Start () {
		Appodeal.disableLocationPermissionCheck();
        Appodeal.disableWriteExternalStoragePermissionCheck();
		int adTypes = Appodeal.INTERSTITIAL | Appodeal.BANNER;
		Appodeal.initialize(appKey, adTypes);
	}
}
