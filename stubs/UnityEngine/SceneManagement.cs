// Stand-in for Unity's scene manager: scenes are the host's registered builders; a load happens at
// the end of the frame, an asynchronous one once its progress has reached 0.9.
namespace UnityEngine
{
	public class AsyncOperation
	{
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
		internal int sceneIndex;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) => EngineHost.RequestLoad(sceneBuildIndex, null);

		public static void LoadScene(string sceneName) => EngineHost.RequestLoad(EngineHost.SceneIndex(sceneName), null);

		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			AsyncOperation operation = new AsyncOperation();
			EngineHost.RequestLoad(EngineHost.SceneIndex(sceneName), operation);
			return operation;
		}
	}
}
