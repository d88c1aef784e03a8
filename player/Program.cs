// The host program: does Unity's part for the build's scenes on the stand-in engine. It loads
// scene 0, then reads commands from standard input and runs the frames between them.
using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		string prefs = "playerprefs.txt";
		for (int i = 0; i + 1 < args.Length; i += 2)
			if (args[i] == "--prefs")
				prefs = args[i + 1];
			else if (args[i] == "--platform")
				Application.platform = Enum.Parse<RuntimePlatform>(args[i + 1], true);
		EngineHost.LoadPrefs(prefs);
		Scenes.Register();
		EngineHost.LoadScene(0);
		string line;
		while (!EngineHost.quitRequested && (line = Console.ReadLine()) != null)
			Commands.Run(line);
		PlayerPrefs.Save();
	}
}
