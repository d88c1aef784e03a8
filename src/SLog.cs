/*
 * Static wrappers that forward messages to Unity's Debug log.
 */
using UnityEngine;

public class SLog
{
	public SLog ()
	{
	}

	public static void log(string message) {
		Debug.Log (message);
	}

	public static void logError(string message) {
		Debug.LogError (message);
	}
}
