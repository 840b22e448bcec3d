// Stand-in of the engine (Unity): touches, mouse and keys of the current frame, handed in by Host.
// Positions have their origin bottom left. As on a phone, the first touch also drives the mouse.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public enum KeyCode { A, D, Space }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
		public Touch (Vector2 position, TouchPhase phase) { this.position = position; this.phase = phase; }
	}

	public static class Input
	{
		internal static Touch[] touches = new Touch[0];
		internal static bool mouseDown, mouseUp;
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch (int index) { return touches[index]; }
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && mouseUp; }
		public static bool GetKeyDown (KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyDown (string name) { return name == "space" && keysDown.Contains(KeyCode.Space); }
		public static bool GetKeyUp (KeyCode key) { return keysUp.Contains(key); }

		/// <summary>
		/// Sets the touches of the next frame; the first one moves the mouse, presses it on Began
		/// and releases it on Ended.
		/// </summary>
		internal static void Set (Touch[] newTouches)
		{
			touches = newTouches;
			if (newTouches.Length == 0) return;
			mousePosition = newTouches[0].position;
			mouseDown = newTouches[0].phase == TouchPhase.Began;
			mouseUp = newTouches[0].phase == TouchPhase.Ended;
		}

		internal static void Clear ()
		{
			touches = new Touch[0];
			mouseDown = mouseUp = false;
			keysDown.Clear();
			keysUp.Clear();
		}
	}
}
