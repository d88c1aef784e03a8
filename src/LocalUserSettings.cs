/*
 * Lazily creates one shared settings object that keeps sound, vibration, FPS-display and star
 * counts in PlayerPrefs, and saves to disk after every write. On first use, and whenever the
 * stored "SettingsVersion" differs from SETTINGS_VERSION, the constructor turns sound on and
 * vibration off and records the current version. All other keys are left as they are. Booleans are
 * stored as 1 or 0, and each level's star key is built from that level's scene name.
 */
using UnityEngine;

public class LocalUserSettings  {

	private static LocalUserSettings settings = null;
	public const int SETTINGS_VERSION = 1;


	/// <summary>
	/// Every call after the first returns the same instance, so the constructor's version check
	/// runs once per process.
	/// </summary>
	public static LocalUserSettings getSettings() {
		if (settings == null) {
			settings = new LocalUserSettings ();
		}

		return settings;
	}

	public LocalUserSettings () {

		// A missing key reads as 0, so on a fresh install this never matches version 1 and the
		// defaults are written.
		if (PlayerPrefs.GetInt ("SettingsVersion") != SETTINGS_VERSION) {
			setSound (true);
			setVibro (false);
			
			PlayerPrefs.SetInt ("SettingsVersion", SETTINGS_VERSION);
			PlayerPrefs.Save ();
		}
	}

	public bool isSoundOn() {
		return intToBool (PlayerPrefs.GetInt ("Sound", 0));
	}

	public void setSound(bool enabled) {
		PlayerPrefs.SetInt ("Sound", boolToInt(enabled));
		PlayerPrefs.Save ();
	}

	public bool isVibroOn() {
		return intToBool (PlayerPrefs.GetInt ("Vibro", 0));
	}

	public void setVibro(bool enabled) {
		PlayerPrefs.SetInt ("Vibro", boolToInt(enabled));
		PlayerPrefs.Save ();
	}

	public bool isShowFPSOn() {
		return intToBool (PlayerPrefs.GetInt ("ShowFPS", 0));
	}

	public void setShowFPS(bool enabled) {
		PlayerPrefs.SetInt ("ShowFPS", boolToInt(enabled));
		PlayerPrefs.Save ();
	}

	public int getAllStarsCount() {
		return PlayerPrefs.GetInt ("AllStarsCount", 0);
	}

	public void setAllStarsCount(int stars) {
		PlayerPrefs.SetInt ("AllStarsCount", stars);
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// A level with no saved stars reads as 0.
	/// </summary>
	public int getLevelStarsCount(int worldNumber, int levelNumber) {
		string levelKey = "Stars_" + SceneBase.getLevelSceneName (worldNumber, levelNumber);
		return PlayerPrefs.GetInt (levelKey, 0);
	}

	public void setLevelStarsCount(int worldNumber, int levelNumber, int stars) {
		string levelKey = "Stars_" + SceneBase.getLevelSceneName (worldNumber, levelNumber);
		PlayerPrefs.SetInt (levelKey, stars);
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Only exactly 1 counts as true; any other stored number, including the default 0, reads as
	/// false.
	/// </summary>
	private bool intToBool(int value) {
		if (value == 1) {
			return true;
		}

		return false;
	}

	private int boolToInt(bool value) {
		if (value == true) {
			return 1;
		}

		return 0;
	}



}
