using System;
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Starts the game at the logo scene on a 1920 x 1080 screen and reads commands from standard input
/// until it ends. --seed N makes a run repeatable.
/// </summary>
public static class Program
{
	public static void Main (string[] args)
	{
		// Seeding comes before any scene is built, so every random draw in the run follows from N.
		int seed = Array.IndexOf(args, "--seed");
		if (seed >= 0) UnityEngine.Random.InitState(int.Parse(args[seed + 1]));
		Scenes.Register();
		Host.Load("logo");
		string line;
		while ((line = Console.ReadLine()) != null) {
			// Reflection wraps anything a clicked method throws in a TargetInvocationException, so
			// the inner message is shown. A failing line is reported and reading goes on.
			try { Commands.Run(line); }
			catch (Exception e) { Host.Print("cannot run \"" + line.Trim() + "\": " + (e.InnerException ?? e).Message); }
		}
	}
}

/// <summary>
/// The typed commands: the engine's and the phone's part. Pixels count from the top left.
/// </summary>
public static class Commands
{
	static readonly string[] shown = { "player", "enemy", "Ball", "selectCircle", "rugby_player_0", "teamMate", "teamEnemy", "hitEnemy", "flags left", "flags right", "try line", "circle", "posts top", "posts bottom" };

	/// <summary>
	/// Invariant culture, so "0.6" parses the same in every locale.
	/// </summary>
	static float F (string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	public static void Run (string line)
	{
		// Empty entries are dropped, so runs of spaces do not make empty arguments.
		string[] a = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		// Blank lines and lines starting with # are neither echoed nor given a frame.
		if (a.Length == 0 || a[0].StartsWith("#")) return;
		Host.Print("> " + line.Trim());
		float x;
		switch (a[0]) {
		case "wait": Host.Run(F(a[1])); break;
		case "screen": Screen(); break;
		case "tap":
			// Four numbers tap with a second point and two numbers tap one point. Anything else is
			// text to find: "tap 960 540" is a point, "tap TAP HERE" is text.
			if (a.Length == 5) Host.Tap(F(a[1]), F(a[2]), F(a[3]), F(a[4]));
			else if (a.Length == 3 && float.TryParse(a[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x)) Host.Tap(x, F(a[2]));
			else TapText(line.Trim().Substring(4));
			break;
		case "hold": Host.Hold(F(a[1]), F(a[2]), F(a[3])); break;
		case "swipe": Host.Swipe(F(a[1]), F(a[2]), F(a[3]), F(a[4])); break;
		case "mouse":
			if (a.Length == 5) Host.Drag(F(a[1]), F(a[2]), F(a[3]), F(a[4]));
			else Host.Click(F(a[1]), F(a[2]));
			break;
		case "key": Host.Key(Key(a[1])); break;
		case "hold-key": Host.HoldKey(Key(a[1]), F(a[2])); break;
		case "click": Click(a); break;
		case "drag":
			// The games list exists only in the menu scene. DragEnd lets it settle after the move
			// by DX.
			ScrollRectSnap list = UnityEngine.Object.FindObjectOfType<ScrollRectSnap>();
			list.transform.localPosition = list.transform.localPosition + new Vector3(F(a[1]), 0f, 0f);
			list.DragEnd();
			break;
		case "pause": Host.Pause(); break;
		default: Host.Print("unknown command: " + a[0]); return;
		}
		// One more frame, so that screen shows what the input did.
		if (a[0] != "wait" && a[0] != "screen") Host.Frame();
	}

	/// <summary>
	/// Case is ignored, so "space" finds KeyCode.Space.
	/// </summary>
	static KeyCode Key (string name) { return (KeyCode)Enum.Parse(typeof(KeyCode), name, true); }

	/// <summary>
	/// What a UI button's onClick does: Component.Method with its number, if it takes one.
	/// </summary>
	static void Click (string[] a)
	{
		string[] cm = a[1].Split('.');
		Type type = typeof(Menu).Assembly.GetType(cm[0]);
		UnityEngine.Object target = type == null ? null : UnityEngine.Object.FindObjectOfType(type);
		if (target == null) {
			Host.Print("nothing to click: " + a[1]);
			return;
		}
		// A number after the method becomes its one int argument: "click Menu.BackClick 3" calls
		// BackClick(3).
		type.GetMethod(cm[1]).Invoke(target, a.Length > 2 ? new object[] { int.Parse(a[2]) } : null);
	}

	static void TapText (string text)
	{
		// Text drawn by OnGUI is tried before object names. Text matches as a case-insensitive
		// part, while a name must match whole and be active.
		foreach (GUIDrawn d in Host.Drawn)
			if (Plain(d.text).IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0) {
				Host.Tap(d.rect.center.x, d.rect.center.y);
				return;
			}
		foreach (GameObject o in Host.Objects)
			if (o.name == text && o.activeInHierarchy) {
				Vector2 p = OnScreen(o.transform.position);
				Host.Tap(p.x, p.y);
				return;
			}
		Host.Print("nothing to tap: " + text);
	}

	/// <summary>
	/// Rich-text tags are removed and line breaks become " / ": "&lt;b&gt;TRY!&lt;/b&gt;\nGO" gives
	/// "TRY! / GO".
	/// </summary>
	static string Plain (string text) { return Regex.Replace(text ?? "", "<[^>]*>", "").Replace("\n", " / ").Trim(' ', '/'); }

	static Vector2 OnScreen (Vector3 world)
	{
		Vector3 p = Camera.main.WorldToScreenPoint(world);
		// The camera counts y from the bottom, but commands count from the top. Screen y 1000.6
		// floors to 1000 and prints as 80.
		return new Vector2(Mathf.FloorToInt(p.x), UnityEngine.Screen.height - Mathf.FloorToInt(p.y));
	}

	/// <summary>
	/// What is on screen: the scene, what OnGUI drew, the menu panels and their buttons, the UI texts
	/// and images, where the players, the enemies and the ball stand, the flags and the music.
	/// </summary>
	static void Screen ()
	{
		Host.Print(string.Format(CultureInfo.InvariantCulture, "scene: {0} ({1:0.00} s)", Host.scene, Host.time));
		foreach (GUIDrawn d in Host.Drawn)
			Host.Print(string.Format("  {0} {1} \"{2}\"", d.kind, d.rect, Plain(d.text)));
		Menu menu = UnityEngine.Object.FindObjectOfType<Menu>();
		// A panel counts as on screen when it is active and within 400 of x 0; off-screen panels
		// sit at 800. Its buttons come from Scenes.menuButtons at the same index.
		for (int i = 0; menu != null && i < menu.guiScreens.Length; i++)
			if (menu.guiScreens[i].activeInHierarchy && Mathf.Abs(menu.guiScreens[i].transform.localPosition.x) < 400f)
				Host.Print("  " + menu.guiScreens[i].name + (Scenes.menuButtons[i] == "" ? "" : ": " + Scenes.menuButtons[i]));
		bool flags = false;
		foreach (GameObject o in Host.Objects) {
			if (!o.activeInHierarchy) continue;
			UnityEngine.UI.Text text = o.GetComponent<UnityEngine.UI.Text>();
			UnityEngine.UI.Image image = o.GetComponent<UnityEngine.UI.Image>();
			bool onCanvas = Mathf.Abs(o.transform.position.x) < 400f;
			if (text != null && onCanvas && text.text != "") Host.Print("  text " + o.name + ": \"" + Plain(text.text) + "\"");
			if (image != null && onCanvas) Host.Print("  image " + o.name + (image.color.g > image.color.r ? " (green)" : ""));
			if (Array.IndexOf(shown, o.name) >= 0 || o.GetComponent<TutBall>() != null) {
				Renderer r = o.GetComponent<Renderer>();
				Vector2 p = OnScreen(o.transform.position);
				BoxCollider2D box = o.GetComponent<BoxCollider2D>();
				// Pixels per world unit: an orthographic size of 5 gives 1080 / 10 = 108.
				float unit = UnityEngine.Screen.height / (2f * Camera.main.orthographicSize);
				Host.Print(string.Format("  {0} at ({1}, {2}){3}{4}", o.name, p.x, p.y, r != null && o.name.EndsWith("ircle") ? " " + r.material.color : "",
					box == null ? "" : string.Format(" size {0:0}x{1:0}", box.size.x * unit, box.size.y * unit)));
			}
			Cloth cloth = o.GetComponent<Cloth>();
			// Only the first cloth met is printed; later cloths are skipped.
			if (cloth != null && !flags) Host.Print(string.Format(CultureInfo.InvariantCulture, "  flags: wind {0:0.0}", cloth.randomAcceleration.y / 10f));
			flags |= cloth != null;
			AudioSource music = o.GetComponent<AudioSource>();
			if (music != null) Host.Print("  music " + (music.enabled ? "on" : "off"));
		}
	}
}
