/*
 * Checks menu, loading-screen and tutorial rules in three GameTest classes, each test starting
 * from the logo scene and reading statics and GUI text. MenuRules follows how each mode fills in
 * the side, opponent and fixture path, and how settings and modes carry over when one is left for
 * another. LoadingRules times the loading dots, follows what a failed or unanswered ad leads to,
 * ignores a second load during a fade and checks the other-games list's snapping. TutorialRules
 * enters the tutorial from the menu and checks its skip button, its failure messages and that
 * input held over from one drill does not reach the next.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuRules : GameTest
{
	[Fact]
	public void EachModeSetsUpItsTeamOpponentAndOrder ()
	{
		ToMainMenu();
		// TeamClick3 7 picks side 7 for the World Cup.
		Run("click Menu.TournClick\nwait 1\nclick Menu.WCClick\nwait 1\nclick Menu.TeamClick3 7\nwait 1");
		Assert.Equal(7, Teams.teamNumber);
		// The first opponent plus the rest of the path gives four distinct teams, none of them the
		// chosen side, so the current opponent is not in the path.
		Assert.Equal(new[] { 5, 6, 8, 9 }, Menu.tournPath.Append(Teams.enemyNumber).OrderBy(t => t));
		Run("click Menu.BackClick 9\nwait 1\nclick Menu.TournClick\nwait 1\nclick Menu.SixClick\nwait 1\nclick Menu.TeamClick1 8\nwait 1");
		Assert.Equal("SCO", Teams.teamName);
		// For the Six Nations, the other five nations make up the opponent and the path.
		Assert.Equal(new[] { 1, 2, 15, 16, 17 }, Menu.tournPath.Append(Teams.enemyNumber).OrderBy(t => t));
		Assert.Equal("0 won : 0 drawn : 0 lost", Text("team record"));
		Run("click Menu.BackClick 9\nwait 1\nclick Menu.TournClick\nwait 1\nclick Menu.RCClick\nwait 1\nclick Menu.TeamClick2 5\nwait 1");
		// Unlike the two modes above, the four-team path already holds the current opponent as its
		// first entry.
		Assert.Equal(new[] { 0, 10, 11 }, Menu.tournPath.OrderBy(t => t));
		Assert.Equal(Menu.tournPath[0], Teams.enemyNumber);
		// The starting table order puts the chosen side, 5, third.
		Assert.Equal(new[] { 10, 0, 5, 11 }, Menu.tourn6All);
	}

	[Fact]
	public void AQuickMatchAfterATourSwapsTheTourSideForNewZealand ()
	{
		ToMainMenu();
		// A quick match opened after leaving a Lions tour plays as NZL against ENG.
		Run("click Menu.LionsClick\nwait 1\nclick Menu.LionsOpp 1\nwait 1\nclick Menu.BackClick 14\nwait 1\nclick Menu.QuickClick\nwait 1");
		Assert.Equal(10, Teams.teamNumber);
		Assert.StartsWith("<color=#323232ff>NZL", Text("team"));
		Assert.StartsWith("<color=#CCCCCCff>ENG", Text("opponent"));
	}

	/// <summary>
	/// The music button silences the match's and the tutorial's music; the sound button does not.
	/// </summary>
	[Fact]
	public void TheMusicSettingAloneSilencesMatchAndTutorialMusic ()
	{
		ToMainMenu();
		Run("click Menu.MusicClick\nclick Menu.PracClick\nwait 3");
		// Music switched off leaves the match's music source disabled, even though sound is still
		// on.
		Assert.False(GameManager.instance.musicOb.enabled);
		Run("tap BACK TO MENU\nwait 2\nclick Menu.MusicClick\nclick Menu.SoundClick\nclick Menu.TutClick\nwait 2");
		// With music back on and sound off, the tutorial's music still plays.
		Assert.True(Named("ball")[0].GetComponent<TutBall>().musicOb.enabled);
	}

	[Fact]
	public void AQuickMatchAfterAFinishedWorldCupIsPlayedAsAQuickMatch ()
	{
		ToMainMenu();
		Run("click Menu.TournClick\nwait 1\nclick Menu.WCClick\nwait 1\nclick Menu.TeamClick3 10\nwait 1");
		// Jumps to the last group match with one win, so the win below still ends the cup.
		Menu.matchNumber = 3;
		Menu.teamWins = 1;
		SecondHalf(20, 3);
		ToMenuAfterFullTime();
		Run("click Menu.QuickClick\nwait 1\nclick Menu.ReadyClick 7\nwait 1\nclick Menu.PlayClick\nwait 3");
		SecondHalf(20, 3);
		Assert.Contains("FULL TIME\nNZL 20 - 3 ", Gui());
		// The quick match that follows shows the quick match's break message and none of the
		// cup's.
		Assert.Contains("We'll be right back after", Gui());
		ToMenuAfterFullTime();
		// Full time goes through the loading screen straight to the menu, as a quick match does.
		Assert.Equal(new[] { "scene: loading", "scene: menu" }, Host.lines.Where(l => l.StartsWith("scene:")).TakeLast(2));
	}

	[Fact]
	public void TipsCycleThroughFive ()
	{
		ToMainMenu();
		// Cleared first, so the final check shows cycling the tips is what sets it.
		Menu.isGUIPlayerReady = false;
		Run("click Menu.QuickClick\nwait 1\nclick Menu.ReadyClick 7\nwait 1");
		int first = int.Parse(Text("tip number").Split(' ')[0]);
		for (int i = 1; i <= 5; i++) {
			Run("click Menu.CycleHelp");
			// The tip number wraps from 5 back to 1; starting at 4, the five clicks read 5, 1, 2,
			// 3, 4.
			Assert.Equal((first + i - 1) % 5 + 1 + " of 5", Text("tip number"));
		}
		Assert.True(Menu.isGUIPlayerReady);
		Run("click Menu.Back2Click\nwait 1");
		// Back2Click leaves the tips for the quick-match panel.
		Assert.True(Named("panel 7 (quick match)")[0].transform.localPosition.x == 0f);
	}
}

public class LoadingRules : GameTest
{
	[Fact]
	public void DotsStepEverySixTenthsOfASecond ()
	{
		Run("wait 7");
		AutoFade.inst.JustLoadLevel("loading");
		Run("wait 0.1");
		// No answer to the ad request: the screen stays.
		Named("ad")[0].SetActive(false);
		// Read at 0.1, 0.7, 1.3 and 1.9 s: the dots step every 0.6 s and wrap after three.
		string[] dots = { "Loading .", "Loading . .", "Loading . . .", "Loading ." };
		foreach (string text in dots) {
			Assert.Equal(text, Text("loading text"));
			Run("wait 0.6");
		}
	}

	[Fact]
	public void AFailedAdLoadsTheSecondHalfAfterTheFirstAndTheMenuAfterTheSecond ()
	{
		Run("wait 7");
		AutoFade.inst.JustLoadLevel("loading");
		Run("wait 1.5");
		Assert.Equal("level", Host.scene);
		Assert.True(GameManager.isHalfTime);
		// The first failed ad leads to the level as the second half.
		Assert.Contains("(2nd)", Gui());
		AutoFade.inst.JustLoadLevel("loading");
		Run("wait 0.7");
		Assert.Equal("Ad failed to load", Text("ad text"));
		// With the half-time flag already set, the second failed ad leads to the menu instead.
		Run("wait 1.5");
		Assert.Equal("menu", Host.scene);
	}

	/// <summary>
	/// The ad SDK caches an ad as soon as it has started; that cache failing loads no scene.
	/// </summary>
	[Fact]
	public void AnAdCacheFailingWithNoAdAskedForLoadsNothing ()
	{
		ToMainMenu();
		// Invokes the Chartboost SDK's private static initialisation callback through reflection,
		// as the SDK would once it had started.
		var initialized = (System.Action<bool>)typeof(ChartboostSDK.Chartboost).GetField("didInitialize", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
		initialized(true);
		Run("wait 1.5");
		Assert.Equal("menu", Host.scene);
	}

	[Fact]
	public void ASecondLoadDuringAFadeIsIgnored ()
	{
		Run("wait 7");
		AutoFade.inst.LoadLevel("tutorial", 0.75f, 0.5f, Color.black);
		Run("wait 0.5");
		// Issued 0.5 s into the first fade's 0.75 s fade-out, so the tutorial load is still under
		// way.
		AutoFade.inst.LoadLevel("level", 0.75f, 0.5f, Color.black);
		Run("wait 2");
		Assert.Equal("tutorial", Host.scene);
		Assert.DoesNotContain("scene: level", Host.lines);
	}

	[Fact]
	public void TheOtherGamesListSnapsToWholeItems ()
	{
		ToMainMenu();
		Run("click Menu.SeeGames 1");
		// Each row holds a drag in pixels, the resting x it should snap to and the dot lit after
		// it. Drags add up: -100 falls back to 0, -200 reaches -270, another -200 reaches -540,
		// -1000 stops at -810 on the fourth item, and +2000 returns to 0.
		float[][] drags = { new[] { -100f, 0f, 1 }, new[] { -200f, -270f, 2 }, new[] { -200f, -540f, 3 }, new[] { -1000f, -810f, 4 }, new[] { 2000f, 0f, 1 } };
		foreach (float[] drag in drags) {
			Run("drag " + drag[0] + "\nwait 1");
			Assert.Equal(drag[1], Named("games list")[0].transform.localPosition.x, 2);
			// Exactly one of the four dots is green, and it is the expected one.
			Assert.Equal(new[] { "dot " + drag[2] }, Named("dot 1").Concat(Named("dot 2")).Concat(Named("dot 3")).Concat(Named("dot 4"))
				.Where(d => d.GetComponent<UnityEngine.UI.Image>().color.Equals(Color.green)).Select(d => d.name));
		}
	}
}

public class TutorialRules : GameTest
{
	static void Tutorial ()
	{
		Run("wait 7\nclick Menu.TutClick\nwait 2\ntap TAP HERE");
	}

	[Fact]
	public void SkipLeavesAtOnce ()
	{
		Tutorial();
		// Skip is tapped during the first drill's prompt.
		Run("tap PRESS and HOLD\ntap SKIP\nwait 1.5");
		Assert.Equal("menu", Host.scene);
		Assert.True(Menu.isMenu);
	}

	[Fact]
	public void FailedDrillsSayWhy ()
	{
		Tutorial();
		// A hold near the left edge fails the run drill with its message, and the hold near the
		// right then passes.
		Run("hold 120 950 0.6");
		Until("Run between flags");
		Run("hold 1700 950 0.6");
		Until("TRY!");
		Until("TAP A PLAYER");
		Run("tap TAP A PLAYER");
		Until("Tap other player");
		Until(() => !Gui().Contains("Tap other player"));
		// Taps the mate only once the runner is level with or past him, which lets the pass drill
		// succeed.
		Until(() => Named("rugby_player_0")[0].transform.position.y >= Named("teamMate")[0].transform.position.y);
		Run("tap teamMate");
		Until("skip players");
		Run("tap skip players\nwait 0.9");
		Run("tap teamMate");
		Until("TAP ANYWHERE");
		// Tapping 0.3 s after the prompt is too soon; waiting out the next attempt gives too late.
		Run("tap TAP ANYWHERE\nwait 0.3\ntap 960 540");
		Until("Too soon");
		Until("Too late");
		Until(() => !Gui().Contains("Too late"));
		Transform enemy = Named("teamEnemy")[0].transform;
		// The well-timed tap comes once the opponent has moved below -0.6 local y.
		Until(() => enemy.localPosition.y < -0.6f);
		Run("tap 960 540");
		Until("NICE!");
		Until("SWIPE BETWEEN");
		Run("tap SWIPE BETWEEN");
		// A swipe at x 5 misses the posts and shows the conversion drill's failure text.
		Swipe(Named("ball")[0].transform.position, new Vector3(5f, 12.6f, 0f));
		Until("Swipe through posts");
	}

	/// <summary>
	/// A corner still held when the run drill ends does not steer the runner in the pass drill.
	/// </summary>
	[Fact]
	public void ACornerHeldAsTheRunDrillEndsStopsSteering ()
	{
		Tutorial();
		Run("hold 1700 950 0.6");
		Until("TRY!");
		// Starts a one-second hold 1.3 s after the try, so it is still held when the pass drill's
		// prompt is already up.
		Run("wait 1.3\nhold 1700 950 1");
		Assert.Contains("TAP A PLAYER", Gui());
		Run("wait 2");
		// The runner stays near the centre, so the held corner moved him no further.
		Assert.InRange(Named("rugby_player_0")[0].transform.position.x, -1f, 1f);
	}
}
