// Stand-in of the engine (Unity): the immediate-mode GUI. Nothing is drawn; each call is kept (kind,
// rect, text) for the host to print, and a button answers the tap or click released inside it.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, MiddleLeft }

	public class GUIStyle
	{
		public int fontSize;
		public TextAnchor alignment;
	}

	public class GUISkin : Object
	{
		public GUIStyle box = new GUIStyle(), label = new GUIStyle(), button = new GUIStyle();
	}

	public class Texture : Object { }

	/// <summary>
	/// A blank placeholder: there is no art here.
	/// </summary>
	public class Texture2D : Texture
	{
		public Texture2D (int width, int height) { }
		public static Texture2D whiteTexture { get; } = new Texture2D(1, 1);
	}

	public enum EventType { Repaint }

	/// <summary>
	/// The host sends OnGUI once a frame, so the one event there is the repaint.
	/// </summary>
	public class Event
	{
		public EventType type;
		public static Event current { get; } = new Event();
	}

	public struct GUIDrawn
	{
		public string kind, text;
		public Rect rect;
	}

	public static class GUI
	{
		static readonly GUISkin defaultSkin = new GUISkin();
		static GUISkin current;
		internal static readonly List<GUIDrawn> drawn = new List<GUIDrawn>();

		/// <summary>
		/// Where a tap or click was released this frame (GUI coordinates), until a button takes it.
		/// </summary>
		internal static Vector2? release;

		public static GUISkin skin { get { return current ?? defaultSkin; } set { current = value; } }
		public static Color color = Color.white;
		public static int depth;

		public static bool Button (Rect position, string text)
		{
			Draw("Button", position, text);
			if (release == null || !position.Contains(release.Value)) return false;
			release = null;
			return true;
		}

		public static void Label (Rect position, string text) { Draw("Label", position, text); }
		public static void Box (Rect position, string text) { Draw("Box", position, text); }
		public static void DrawTexture (Rect position, Texture image) { Draw("Texture", position, string.Format("alpha {0:0.00}", color.a)); }

		static void Draw (string kind, Rect rect, string text)
		{
			drawn.Add(new GUIDrawn { kind = kind, rect = rect, text = text });
		}
	}
}
