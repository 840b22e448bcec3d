// Stand-in of the engine's UI (Unity UI): the texts and images that the menu, the loading screen and
// the other-games list write. Nothing is drawn: the host prints the texts.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Color color = Color.white;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>
		/// At the end of the frame every object not kept by DontDestroyOnLoad is destroyed and the
		/// builder that the host registered under sceneName runs.
		/// </summary>
		public static void LoadScene (string sceneName) { Host.pendingScene = sceneName; }
	}
}
