/*
 * Game-wide state. The flags and last played world and level live for the run; the open world and
 * level are kept in PlayerPrefs (1 when unset), and sound, vibration and stars in
 * LocalUserSettings.
 */
using UnityEngine;

public static class GameSettings {

	public static bool cameFromLevel;
	public static bool showWorldsPanel;
	public static int lastPlayedWorld = 1;
	public static int lastPlayedLevel = 1;

	public static int OpenWorlds 
	{
		get { return PlayerPrefs.GetInt ("OpenWorlds", 1); }
		set { PlayerPrefs.SetInt ("OpenWorlds", value); PlayerPrefs.Save (); }
	}

	public static int OpenLevels 
	{
		get { return PlayerPrefs.GetInt ("OpenLevels", 1); }
		set { PlayerPrefs.SetInt ("OpenLevels", value); PlayerPrefs.Save (); }
	}

	public static bool SoundOn 
	{
		get { return LocalUserSettings.getSettings ().isSoundOn (); }
		set { LocalUserSettings.getSettings ().setSound (value); }
	}

	public static bool VibrationOn 
	{
		get { return LocalUserSettings.getSettings ().isVibroOn (); }
		set { LocalUserSettings.getSettings ().setVibro (value); }
	}

	public static int GetStarsForLevel (int world, int level) 
	{
		return LocalUserSettings.getSettings ().getLevelStarsCount (world, level);
	}
}
