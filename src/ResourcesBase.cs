/*
 * Loads assets from the Resources folders by path.
 */
using UnityEngine;

public class ResourcesBase {

	public static Object load (string path) 
	{
		return Resources.Load (path);
	}
}
