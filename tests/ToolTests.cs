/*
 * Checks Bezier interpolation, the resource list code that ResourcesCodeCreator prints from a
 * temporary Assets/Resources tree, and the platform-dependent MainParams flags and SLog output.
 * Printed text is read back from EngineHost.printed.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class ToolTests
{
	[Fact]
	public void BezierCurvesBlendTheirPoints()
	{
		Vector3 a = Vector3.zero, b = new Vector3(8, 0, 0), c = new Vector3(8, 8, 0), d = new Vector3(0, 8, 0);
		// The cubic weights at t = 0.5 are 1/8, 3/8, 3/8 and 1/8, so x = (24 + 24) / 8 = 6 and y =
		// (24 + 8) / 8 = 4.
		Assert.Equal("(6, 4, 0)", BezierCurves.calculateBezierPoint(0.5f, a, b, c, d).ToString());
		// The two-point form is not clamped: t = 1.5 gives 0 + 1.5 * 8 = 12.
		Assert.Equal("(12, 0, 0)", BezierCurves.calculateBezierPoint(1.5f, a, b).ToString());
		Assert.Equal("(6, 4, 0)", new BezierCurves(a, b, c, d).calculate(0.5f).ToString());
		Assert.Equal("(4, 0, 0)", new BezierCurves(a, b).calculate(0.5f).ToString());
	}

	[Fact]
	public void ResourcesCodeCreatorListsTheFilesOnlyInTheMacEditor()
	{
		EngineHost.Reset();
		string root = Directory.CreateTempSubdirectory().FullName, before = Directory.GetCurrentDirectory();
		Directory.CreateDirectory(root + "/Assets/Resources/Sounds/UI");
		Directory.CreateDirectory(root + "/Assets/Resources/Prefabs");
		File.WriteAllText(root + "/Assets/Resources/Sounds/UI/Boom.mp3", "");
		File.WriteAllText(root + "/Assets/Resources/Sounds/Click.wav", "");
		// Notes.txt is the one file whose path the printed list leaves out.
		File.WriteAllText(root + "/Assets/Resources/Sounds/Notes.txt", "");
		File.WriteAllText(root + "/Assets/Resources/Prefabs/Plane.prefab", "");
		// The creator runs with the temporary tree as the current directory; the finally block
		// restores the old one and deletes the tree even if an assertion fails.
		Directory.SetCurrentDirectory(root);
		try
		{
			ResourcesCodeCreator.create(new List<string> { "Sounds", "Prefabs" }, ResourcesCodeCreator.FileExtensionType.All);
			// On the default platform nothing is printed.
			Assert.Empty(EngineHost.printed);
			Application.platform = RuntimePlatform.OSXEditor;
			ResourcesCodeCreator.create(new List<string> { "Sounds", "Prefabs" }, ResourcesCodeCreator.FileExtensionType.All);
			// The Images filter over Sounds is expected to print code with no list entries.
			ResourcesCodeCreator.create("Sounds", ResourcesCodeCreator.FileExtensionType.Images);
		}
		finally
		{
			Directory.SetCurrentDirectory(before);
			Directory.Delete(root, true);
		}
		// Entries are paths under Resources without extensions, subfolder files before sibling
		// files, with entries joined by \r\n.
		Assert.Contains("();\n\nlist.Add(\"Sounds/UI/Boom\");\r\nlist.Add(\"Sounds/Click\");\r\nlist.Add(\"Prefabs/Plane\");\r\n\nreturn list;", EngineHost.printed[0]);
		Assert.Equal(2, EngineHost.printed.Count);
		Assert.DoesNotContain("list.Add", EngineHost.printed[1]);
		// Each getCachedList call returns a different instance.
		Assert.NotSame(ResourcesFileList.getCachedList(), ResourcesFileList.getCachedList());
	}

	[Fact]
	public void MainParamsAndSLogFollowThePlatform()
	{
		EngineHost.Reset();
		// After Reset, debug logging is off and multi-touch on; the Windows editor reverses both.
		Assert.False(MainParams.isDebugLogOn());
		Assert.True(MainParams.isMultiTouchOn());
		Application.platform = RuntimePlatform.WindowsEditor;
		Assert.True(MainParams.isDebugLogOn());
		Assert.False(MainParams.isMultiTouchOn());
		SLog.log("one");
		SLog.logError("two");
		// logError prints its message with an "error: " prefix.
		Assert.Equal(new[] { "one", "error: two" }, EngineHost.printed);
	}
}
