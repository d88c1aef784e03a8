// Starts the player's scenes on the stand-in engine and drives them with the player's commands.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	// A fresh start at scene 0 with the given stored settings.
	public static void Start(params (string key, int value)[] prefs)
	{
		EngineHost.Reset();
		GameSettings.cameFromLevel = GameSettings.showWorldsPanel = false;
		GameSettings.lastPlayedWorld = GameSettings.lastPlayedLevel = 1;
		foreach ((string key, int value) in prefs)
			PlayerPrefs.SetInt(key, value);
		Scenes.Register();
		EngineHost.LoadScene(0);
	}

	// Started and past the loading scene, in the main menu.
	public static void Menu(params (string key, int value)[] prefs)
	{
		Start(prefs);
		EngineHost.Run(2.1f);
	}

	// In level 1 of world 1, started from the menu.
	public static ElementBall Level(params (string key, int value)[] prefs)
	{
		Menu(prefs);
		Run("tap ButtonPlay", "tap ButtonWorld1", "tap ButtonLevel1", "wait 0.5");
		return Get<ElementBall>("Ball");
	}

	public static void Run(params string[] commands)
	{
		foreach (string command in commands)
			Commands.Run(command);
	}

	public static GameObject Find(string name) => EngineHost.Find(name);

	public static T Get<T>(string name) => Find(name).GetComponent<T>();

	public static int Count(string line) => EngineHost.printed.Count(l => l == line);

	public static string At(string name) => Find(name).transform.localPosition.ToString();

	public static string Scale(string name) => Find(name).transform.localScale.ToString();
}
