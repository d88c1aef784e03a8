// Stand-in for the Appodeal ad SDK: no ads are fetched or drawn. After initialize the given ad
// types report loaded, and show and hide print what they would show or hide.
using AppodealAds.Unity.Common;
using UnityEngine;

namespace AppodealAds.Unity.Api
{
	public static class Appodeal
	{
		public const int INTERSTITIAL = 1;
		public const int BANNER = 2;
		public const int BANNER_BOTTOM = 4;

		static int loadedTypes;

		public static void disableLocationPermissionCheck() { }

		public static void disableWriteExternalStoragePermissionCheck() { }

		public static void initialize(string appKey, int adTypes)
		{
			loadedTypes = adTypes;
			Debug.Log("ads: initialized " + AdTypeNames.of(adTypes));
		}

		public static bool isLoaded(int adTypes) => (loadedTypes & adTypes) == adTypes;

		public static void show(int adTypes) => Debug.Log("ads: show " + AdTypeNames.of(adTypes));

		public static void hide(int adTypes) => Debug.Log("ads: hide " + AdTypeNames.of(adTypes));
	}
}

namespace AppodealAds.Unity.Common
{
	public static class AdTypeNames
	{
		public static string of(int adTypes)
		{
			string names = "";
			if ((adTypes & 1) != 0)
				names += " interstitial";
			if ((adTypes & 2) != 0)
				names += " banner";
			if ((adTypes & 4) != 0)
				names += " bottom banner";
			return names.Trim();
		}
	}
}
