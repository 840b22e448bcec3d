using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine stand-in holds its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the program does (the example's scenes, the logo scene first) and drives it
/// as a user does: typed commands, taps, waiting.
/// </summary>
public abstract class GameTest
{
	protected GameTest ()
	{
		Host.Reset();
		Host.output = null;
		// A new program starts with these; other statics the game resets itself.
		GameManager.isHalfTime = false;
		GameManager.score = GameManager.scoreEnemy = 0;
		UnityEngine.Random.InitState(7);
		Scenes.Register();
		Host.Load("logo");
	}

	protected static void Run (string commands)
	{
		foreach (string line in commands.Split('\n')) Commands.Run(line);
	}

	/// <summary>
	/// What OnGUI drew in the last frame, without rich-text tags.
	/// </summary>
	protected static string Gui ()
	{
		return string.Join("\n", Host.Drawn.Select(d => Regex.Replace(d.text, "<[^>]*>", "")));
	}

	protected static string Text (string name)
	{
		return Host.Objects.First(o => o.name == name && o.activeInHierarchy).GetComponent<UnityEngine.UI.Text>().text;
	}

	protected static GameObject[] Named (string name)
	{
		return Host.Objects.Where(o => o.name == name && o.activeInHierarchy).ToArray();
	}

	/// <summary>
	/// Pixels from the top left where a world point shows.
	/// </summary>
	protected static Vector2 Px (Vector3 world)
	{
		Vector3 p = Camera.main.WorldToScreenPoint(world);
		return new Vector2(p.x, Screen.height - p.y);
	}

	protected static void ToMainMenu ()
	{
		Run("wait 7\nclick Menu.SkipClick\nwait 1");
	}

	protected static void Swipe (Vector3 from, Vector3 to)
	{
		Vector2 a = Px(from), b = Px(to);
		Host.Swipe(a.x, a.y, b.x, b.y);
	}

	/// <summary>
	/// A conversion swiped from the ball at the posts, aimed against the wind.
	/// </summary>
	protected static void Kick ()
	{
		Swipe(Ball.ballPos, new Vector3(0.2f + PlayInput.windDir, 15f, 0f));
	}

	/// <summary>
	/// Runs frames until the condition holds, for at most the given seconds.
	/// </summary>
	protected static void Until (Func<bool> done, float seconds = 30f)
	{
		for (int i = (int)(seconds / Host.frameTime); i > 0 && !done(); i--) Host.Frame();
		Assert.True(done());
	}

	protected static void Until (string shown) { Until(() => Gui().Contains(shown)); }

	/// <summary>
	/// One step of a user who only answers the prompts: kicks off, restarts to an opponent and
	/// kicks conversions at the posts.
	/// </summary>
	protected static void Step ()
	{
		string gui = Gui();
		if (gui.Contains("TAP HERE")) Run("tap TAP HERE");
		else if (gui.Contains("TAP OPPONENT")) Run("tap enemy");
		else if (GameManager.isConversion && GameManager.instance.newKickReady && !GameManager.isKickedGUI) Kick();
		else Host.Frame();
	}

	protected static void Play (Func<bool> done)
	{
		for (int i = 0; i < 30000 && !done(); i++) Step();
		Assert.True(done());
	}

	/// <summary>
	/// Starts the second half as the loading screen does after the ad.
	/// </summary>
	protected static void StartSecondHalf ()
	{
		GameManager.isHalfTime = true;
		AutoFade.inst.JustLoadLevel("level");
		Host.Run(0.04f);
	}

	/// <summary>
	/// The second half as the loading screen starts it, played to the end of the clock; the score
	/// is held at us - them and the last tackle is made at 0:00, so the whistle blows on that result.
	/// </summary>
	protected static void SecondHalf (int us, int them)
	{
		StartSecondHalf();
		Play(() => {
			string gui = Gui();
			if (gui.Contains("0:01") || gui.Contains("0:00")) {
				GameManager.score = us;
				GameManager.scoreEnemy = them;
				GameManager.isLastTackle |= gui.Contains("0:00");
			}
			return gui.Contains("FULL TIME");
		});
	}

	/// <summary>
	/// Taps the full-time button and waits for the menu.
	/// </summary>
	protected static void ToMenuAfterFullTime ()
	{
		Run("tap FULL TIME");
		Play(() => Host.scene == "menu");
		Run("wait 1");
	}
}
