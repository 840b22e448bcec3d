// Stand-in of the engine (Unity): renderers, animators, cloth, particles, audio, the application,
// the log and the yield instructions of coroutines. Nothing is drawn, animated or played: sounds,
// opened URLs, screenshots and log lines are printed through Host.
using System.Collections;

namespace UnityEngine
{
	public class Material
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		Material _material;
		public Material material { get { return _material ?? (_material = new Material()); } }

		internal override Component Clone ()
		{
			Renderer r = (Renderer)base.Clone();
			r._material = null;
			return r;
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
		public int sortingOrder;
	}

	/// <summary>
	/// Takes the triggers and bools it is given; nothing animates.
	/// </summary>
	public class Animator : Behaviour
	{
		public void SetTrigger (string name) { }
		public void SetBool (string name, bool value) { }
	}

	public class Cloth : Component
	{
		public Vector3 randomAcceleration;
		public bool useGravity = true;
	}

	public class ParticleSystem : Component
	{
		public float startLifetime = 1f;
	}

	public class AudioClip : Object
	{
		public AudioClip (string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position)
		{
			Host.Print("sound: " + (clip == null ? "none" : clip.name));
		}
	}

	public static class Application
	{
		public static void OpenURL (string url) { Host.Print("open URL: " + url); }
		public static void CaptureScreenshot (string filename) { Host.Print("screenshot: " + filename); }
	}

	public static class Debug
	{
		public static void Log (object message) { Host.Print("log: " + message); }
		public static void LogError (object message) { Host.Print("error: " + message); }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal float resumeAt;
		internal int yieldFrame;
	}
}
