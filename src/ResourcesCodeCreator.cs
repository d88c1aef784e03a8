/*
 * Builds C# statements that fill a list with Resources paths and logs them as text. Callers pass
 * one or more subfolders under Assets/Resources and a resource type. The type picks the file
 * extensions, and each subfolder is searched recursively for files with those extensions. Each
 * path found is made relative to the Resources folder and loses its extension; the paths then
 * become list.Add lines inside a list declaration and return statement, in the form of
 * ResourcesFileList.getCachedList. Both create overloads do work only in the macOS editor; on any
 * other platform they do nothing.
 */
using System.Collections.Generic;

using System.IO;

public class ResourcesCodeCreator
{
	public enum FileExtensionType
	{
		Images,
		Prefabs,
		Materials,
		Sounds,
		All
	}

	public enum FileExtensions
	{
		psd,
		png,
		jpg,
		prefab,
		mat,
		mp3,
		wav
	}

	public ResourcesCodeCreator ()
	{
	}

	public static void resourcesCodeCreate () {
	}

	/// <summary>
	/// Paths from all subfolders are collected into one list, in the order the subfolders are
	/// given.
	/// </summary>
	public static void create(List <string> subFolders, FileExtensionType type) {
		if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXEditor) {
			List<string> fileExtensions = getFileExtensions (type);
			List<string> files = new List<string>();
			foreach (string subFolder in subFolders) {
				List<string> _files = ResourcesCodeCreator.getResourcesList (subFolder, fileExtensions);
				foreach (string file in _files) {
					files.Add (file);
				}
				_files = null;
			}
			string generatedCodeString = getCode(files);
			SLog.log(generatedCodeString);
		}
	}

	public static void create (string subFolder, FileExtensionType type) {
		if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXEditor) {
			List<string> fileExtensions = getFileExtensions(type);
			List<string> files = getResourcesList(subFolder, fileExtensions);
			
			string generatedCodeString = getCode(files);
			SLog.log(generatedCodeString);
		}
	}

	/*
		* Основная функция которая возвращает код для подстановки в код класса
		* @files список файлов для добавления в ResourcesList
		*/
	private static string getCode(List <string> files) {
		// Example: files ["Sounds/UI/Boom"] give the declaration, then list.Add("Sounds/UI/Boom");
		// ending in CRLF, then the return. An empty list gives only the declaration and the
		// return.
		string code = @"
List <string> list = new List<string> ();

";
		int count = files.Count;
		for (int i = 0; i < count; i ++) {
			code += "list.Add(\"";
			code += files[i];
			code += "\");\r\n";
		}
		
		code += @"
return list;
";
		return code;
	}

	/* 
		* Функция срезает полный путь и добавляет в список файлов строки для дальнейшей подстановки в код
		* @subFolder папка в которой будет произведен поиск файлов
		* @fileExtensions массив с расширениями файлов для поиска
		*/
	private static List<string> getResourcesList(string subFolder, List <string> fileExtensions) {
		// Relative to the process working directory, which in the Unity editor is the project
		// root.
		string allResourcesPath = Directory.GetCurrentDirectory () + "/Assets/Resources/";
		List <string> files = new List<string>();
		int fileExtensionsLength = fileExtensions.Count;
		for (int fe = 0; fe < fileExtensionsLength; fe ++) {
			string fileExtension = fileExtensions[fe];
			// Directory.GetFiles throws DirectoryNotFoundException if the subfolder does not
			// exist, and that exception is not caught here.
			string [] foundFiles = Directory.GetFiles (allResourcesPath + subFolder, "*." + fileExtension, SearchOption.AllDirectories);
			int foundFilesLength = foundFiles.Length;
			for (int pf = 0; pf < foundFilesLength; pf ++) {
				string filePath = Path.GetFullPath (foundFiles[pf]);
				// The root and then the extension at the end are removed, so
				// ".../Resources/Sounds/UI/Boom.mp3" becomes "Sounds/UI/Boom".
				filePath = filePath.Replace (allResourcesPath, string.Empty);
				filePath = filePath.Substring (0, filePath.Length - fileExtension.Length - 1);
				files.Add (filePath);
			}
		}

		return files;	
	}

	/* 
		* Формирует список расширений файлов по типу ресурсов
		* @type тип ресурсов
		*/
	private static List <string> getFileExtensions (FileExtensionType type)	{ 
		// Enum member names are the extensions themselves, so ToString gives "png", "mat" and so
		// on; All adds every member in declaration order.
		List <string> extensions = new List<string>();
		
		if (type == FileExtensionType.Images) {
			extensions.Add (FileExtensions.psd.ToString());
			extensions.Add (FileExtensions.png.ToString());
			extensions.Add (FileExtensions.jpg.ToString());
		} else if (type == FileExtensionType.Prefabs) {
			extensions.Add (FileExtensions.prefab.ToString());
		} else if (type == FileExtensionType.Materials) {
			extensions.Add (FileExtensions.mat.ToString());
		} else if (type == FileExtensionType.Sounds) {
			extensions.Add (FileExtensions.mp3.ToString());
			extensions.Add (FileExtensions.wav.ToString());
		} else if (type == FileExtensionType.All) {
			foreach (FileExtensions ext in System.Enum.GetValues(typeof(FileExtensions))) {
				extensions.Add (ext.ToString());
			}
		}
 
		return extensions;
	}
}
