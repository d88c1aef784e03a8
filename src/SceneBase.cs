/*
 * Scene names of the build.
 */
public class SceneBase {

	public static string getLevelSceneName (int world, int level) 
	{
		return "world" + world + "_level" + level;
	}
}
