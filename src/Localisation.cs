/*
 * The game's interface texts by key; a key with no text is shown as it is.
 */
using System.Collections.Generic;

public class Localisation {

	static Dictionary<string, string> strings = new Dictionary<string, string> {
		{ "World", "World" }
	};

	public static string GetString (string key) 
	{
		string text;
		return strings.TryGetValue (key, out text) ? text : key;
	}
}
