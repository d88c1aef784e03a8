/*
 * Fixed lists of resource folders and of resource paths under Resources, without extensions, in
 * the form ResourcesCodeCreator logs. Each call builds a new list, so a caller can change its copy
 * without affecting later calls.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResourcesFileList : MonoBehaviour {

	public ResourcesFileList () {
	}

	public static List<string> getCachedFolders() {
		List<string> list = new List<string> ();

		list.Add ("Materials/Base/");
		list.Add ("Prefabs/UI/");
		list.Add ("Sounds/UI/");
		
		return list;
	}

	public static List <string> getCachedList() {
		List<string> list = new List<string> ();
		
		list.Add ("Materials/Base/MobileAlphaBlended");		
list.Add ("Materials/Base/MobileDiffuse");		
list.Add ("Materials/Base/MobileUnlit");		
list.Add ("Materials/Base/TransparentDiffuse");		
list.Add ("Prefabs/UI/ButtonText");		
list.Add ("Prefabs/UI/Plane");		
list.Add ("Prefabs/UI/PlaneBC");		
list.Add ("Prefabs/UI/PlaneUnlit");		
list.Add ("Prefabs/UI/PlaneUnlitBC");		
list.Add ("Sounds/UI/Boom");		
list.Add ("Sounds/UI/ButtonClick");
		
		return list;
	}
}
