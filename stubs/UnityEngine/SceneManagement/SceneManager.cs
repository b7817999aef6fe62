// Stand-in for Unity's SceneManager: at the end of the frame every object not kept by
// DontDestroyOnLoad is destroyed and the host builds the scene of that name.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			Host.pendingScene = sceneName;
		}
	}
}
