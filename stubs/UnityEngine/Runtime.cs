// Stand-in for the Unity engine: time, input, settings storage, platform and log services. What a
// device would do (vibrate, open a link, quit) is printed instead.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	// Kept in memory; Save writes every key to the file that the host names.
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out int value) ? value : defaultValue;

		public static void SetInt(string key, int value) => values[key] = value;

		public static void Save()
		{
			if (EngineHost.prefsPath != null)
				File.WriteAllLines(EngineHost.prefsPath, values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Input
	{
		public static bool multiTouchEnabled;

		public static bool GetKeyDown(string name) => EngineHost.keysDown.Contains(name);
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor }

	public static class Application
	{
		/// <summary>
		/// Always reports Android, whatever machine runs the tests.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;

		public static void OpenURL(string url) => EngineHost.Print("open URL " + url);

		public static void Quit()
		{
			EngineHost.Print("quit");
			EngineHost.quitRequested = true;
		}
	}

	public static class Handheld
	{
		public static void Vibrate() => EngineHost.Print("vibrate");
	}

	public static class Debug
	{
		/// <summary>
		/// A null message throws NullReferenceException here, whereas Unity logs the word Null.
		/// </summary>
		public static void Log(object message) => EngineHost.Print(message.ToString());

		public static void LogError(object message) => EngineHost.Print("error: " + message);
	}

	public static class Resources
	{
		public static Object Load(string path) => EngineHost.resources.TryGetValue(path, out Object found) ? found : null;
	}
}
