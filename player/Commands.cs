// The player's typed commands: wait, tap, key, move, show and quit.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Commands
{
	public static void Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		try
		{
			switch (words[0])
			{
				case "wait":
					EngineHost.Run(Number(words[1]));
					break;
				case "tap":
					Tap(words[1]);
					break;
				case "key":
					EngineHost.PressKey(words[1]);
					EngineHost.Step();
					break;
				case "move":
					Named(words[1]).transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
					EngineHost.Step();
					break;
				case "show":
					EngineHost.Print("scene " + EngineHost.sceneName);
					foreach (GameObject go in EngineHost.objects.Where(go => go.transform.parent == null && go.activeInHierarchy).ToList())
						Show(go, "  ");
					break;
				case "quit":
					EngineHost.quitRequested = true;
					break;
				default:
					EngineHost.Print("unknown command " + words[0]);
					break;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
		{
			EngineHost.Print("usage: wait S | tap NAME | key NAME | move NAME X Y Z | show | quit");
		}
	}

	static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

	static GameObject Named(string name) => EngineHost.Find(name) ?? throw new FormatException();

	static void Tap(string name)
	{
		Button button = EngineHost.Find(name)?.GetComponent<Button>();
		if (button == null || !button.enabled)
			EngineHost.Print("no button " + name);
		else if (!button.interactable)
			EngineHost.Print(name + " is not interactable");
		else
		{
			button.onClick.Invoke();
			EngineHost.Step();
		}
	}

	static void Show(GameObject go, string indent)
	{
		string line = indent + go.name;
		Text text = go.GetComponent<Text>();
		if (text != null)
			line += " text=\"" + text.text + "\"";
		Image image = go.GetComponent<Image>();
		if (image?.sprite != null)
			line += " sprite=" + image.sprite.name;
		Button button = go.GetComponent<Button>();
		if (button != null && !button.interactable)
			line += " not interactable";
		if (go.transform.localScale.ToString() != Vector3.one.ToString())
			line += " scale=" + go.transform.localScale;
		if (go.transform.localPosition.ToString() != Vector3.zero.ToString())
			line += " pos=" + go.transform.localPosition;
		EngineHost.Print(line);
		foreach (Transform child in go.transform.children.Where(c => c.gameObject.activeSelf))
			Show(child.gameObject, indent + "  ");
	}
}
