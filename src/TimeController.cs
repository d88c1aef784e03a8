/*
 * Sets the game's time scale; the game counts as paused while time stands still.
 */
using UnityEngine;

public class TimeController {

	public static void setGameTimeScale (float scale) 
	{
		Time.timeScale = scale;
	}

	public static bool getPause () 
	{
		return Time.timeScale == 0;
	}
}
