/*
 * Drives the game end to end through GameTest's helpers, one scenario for each feature: splash,
 * tutorial, menu buttons, quick match, practice, each tournament mode, the loading screen, fades,
 * screenshots, and keyboard and mouse play. Each test starts from the logo scene that the base
 * constructor loads. It moves time on with wait commands or Host.Run, then reads the result from
 * the GUI text, named objects, statics on Menu, GameManager and Teams, and the Host.lines log.
 * Tournament tests skip real play with SecondHalf, which pins the score near 0:00 so each match
 * ends on a chosen result, and return to the menu with ToMenuAfterFullTime before the next match.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each job the game sets out to do, run as a user runs it from the example.
/// </summary>
public class Jobs : GameTest
{
	[Fact]
	public void SplashResetsTheMenuAndFadesToItAfterFiveSeconds ()
	{
		// Set to true beforehand, so the final assertion shows the splash clearing the flag rather
		// than merely leaving its default.
		Menu.isMenu = true;
		// Four seconds in, the logo is still up; two seconds later the menu is, which brackets the
		// switch at about five seconds.
		Host.Run(4f);
		Assert.Equal("logo", Host.scene);
		Host.Run(2f);
		Assert.Equal("menu", Host.scene);
		Assert.False(Menu.isMenu);
		// A panel resting at local x 0 is the one on screen, so the menu opens on the tutorial
		// prompt.
		Assert.True(Named("panel 1 (tutorial prompt)").Length == 1 && Named("panel 1 (tutorial prompt)")[0].transform.localPosition.x == 0f);
	}

	[Fact]
	public void TutorialTeachesFiveDrillsThenReturnsToTheMenu ()
	{
		// The run drill is answered with a held press, and each later drill is entered by tapping
		// its prompt once the previous drill's success text has shown.
		Run("wait 7\nclick Menu.TutClick\nwait 2\ntap TAP HERE\nhold 1700 950 0.6");
		Until("TRY!");
		Until("TAP A PLAYER");
		Run("tap TAP A PLAYER\nwait 0.5");
		Run("tap teamMate");
		Until("TRY!");
		Until("skip players");
		Run("tap skip players\nwait 0.9");
		Run("tap teamMate");
		Until("TRY!");
		Until("TAP ANYWHERE");
		Run("tap TAP ANYWHERE\nwait 1.5\ntap 960 540");
		Until("NICE!");
		Until("SWIPE BETWEEN");
		Run("tap SWIPE BETWEEN");
		// Aims just right of centre between the posts; FailedDrillsSayWhy swipes at x 5 instead
		// and gets the miss message.
		Swipe(Named("ball")[0].transform.position, new Vector3(0.2f, 12.6f, 0f));
		Until("SUCCESS!");
		Until("Congratulations");
		Run("tap Congratulations");
		Until(() => Host.scene == "menu");
		// The tutorial's own return sets the flag that the splash test sees cleared.
		Assert.True(Menu.isMenu);
	}

	[Fact]
	public void MenuTogglesSoundAndMusicAndOpensTheLinks ()
	{
		ToMainMenu();
		Run("click Menu.SoundClick\nclick Menu.MusicClick\nclick Menu.QuickClick");
		// Checked before sound is switched back on, and only from the first toggle onward, so the
		// music and quick-match clicks that follow made no click sound.
		Assert.DoesNotContain("sound: click", Host.lines.SkipWhile(l => l != "> click Menu.SoundClick"));
		Assert.True(Named("sound cross").Length == 1 && Named("music cross").Length == 1);
		Assert.False(Named("music")[0].GetComponent<AudioSource>().enabled);
		// Turns sound back on, drags the other-games list 300 px left, opens its second entry and
		// presses the rate and social buttons, each of which logs an opened URL.
		Run("click Menu.SoundClick\nclick Menu.SeeGames 1\ndrag -300\nwait 1\nclick Menu.CGClick 1\nclick Menu.RateClick\nclick Menu.FBClick\nwait 1.5");
		// A 300 px drag snaps to the second item at -270; TheOtherGamesListSnapsToWholeItems
		// traces other drag lengths.
		Assert.Equal(-270f, Named("games list")[0].transform.localPosition.x, 2);
		Assert.Equal(Color.green, Named("dot 2")[0].GetComponent<UnityEngine.UI.Image>().color);
		Assert.Equal(new[] { "open URL: market://details?id=com.examplegames.ripple", "open URL: market://details?id=com.examplegames.rwc",
			"open URL: fb://page/000000000000000", "open URL: https://www.facebook.com/examplestudiopage" }, Host.lines.Where(l => l.StartsWith("open URL")));
		// Clicks after sound was restored log the click sound again.
		Assert.Contains("sound: click", Host.lines.SkipWhile(l => l != "> click Menu.SeeGames 1"));
	}

	[Fact]
	public void QuickMatchPlaysTwoHalvesWithAnAdBreakThenReturnsToTheMenu ()
	{
		ToMainMenu();
		// TeamClick3 0 and 1 choose the sides that the next two assertions read back as AUS and
		// ENG.
		Run("click Menu.QuickClick\nwait 1\nclick Menu.TeamClick\nwait 1\nclick Menu.TeamClick3 0\nwait 1\nclick Menu.EnemyClick\nwait 1\nclick Menu.TeamClick3 1\nwait 1");
		Assert.StartsWith("<color=#C2D837ff>AUS", Text("team"));
		Assert.StartsWith("<color=#CCCCCCff>ENG", Text("opponent"));
		Run("click Menu.ReadyClick 7\nwait 1\nclick Menu.PlayClick\nwait 3");
		Assert.Equal("level", Host.scene);
		// A fresh quick match shows 0 - 0, the full 1:20 clock and the first half.
		Assert.Contains("AUS 0 - 0 ENG\n1:20\n(1st)", Gui());
		Play(() => Gui().Contains("PLAY 2ND HALF"));
		Run("tap PLAY 2ND HALF");
		Until(() => Host.scene == "loading");
		// The ad never loads here, so the loading screen reports the failure and goes on to the
		// second half by itself.
		Until(() => Text("ad text") == "Ad failed to load");
		Until(() => Host.scene == "level");
		Play(() => Gui().Contains("FULL TIME"));
		Assert.Contains("FULL TIME\nAUS " + GameManager.score + " - " + GameManager.scoreEnemy + " ENG", Gui());
		ToMenuAfterFullTime();
		// SkipWhile drops the scene changes before kick-off, leaving the loading screen between
		// the halves and again after full time on the way to the menu.
		Assert.Equal(new[] { "scene: level", "scene: loading", "scene: level", "scene: loading", "scene: menu" },
			Host.lines.Where(l => l.StartsWith("scene:")).SkipWhile(l => l != "scene: level"));
		Assert.True(Named("panel 2 (main menu)")[0].transform.localPosition.x == 0f);
	}

	[Fact]
	public void PracticeHasNoOpponentsNoClockAndInstructions ()
	{
		ToMainMenu();
		Run("click Menu.PracClick\nwait 3\ntap TAP HERE\nwait 2.5");
		Assert.Empty(Named("enemy"));
		Assert.Contains("TAP ANOTHER PLAYER TO PASS", Gui());
		// With no clock in practice, the quick match's starting time never appears.
		Assert.DoesNotContain("1:20", Gui());
		Run("tap BACK TO MENU\nwait 2");
		Assert.Equal("menu", Host.scene);
		Assert.True(Named("panel 2 (main menu)")[0].transform.localPosition.x == 0f);
	}

	[Fact]
	public void WorldCupRunsFromTheGroupToTheFinal ()
	{
		ToMainMenu();
		Run("click Menu.TournClick\nwait 1\nclick Menu.WCClick\nwait 1\nclick Menu.TeamClick3 10\nwait 1");
		// Three group matches, then quarterfinal, semifinal and final, then the champions message:
		// seven wins in all, matching the count checked after the loop.
		string[] messages = { "Coming up after the break", "Coming up after the break", "Coming up after the break",
			"Coming up after the break\nQUARTERFINAL -", "Coming up after the break\nSEMIFINAL -", "Coming up after the break\nTHE FINAL -", "CHAMPIONS!" };
		foreach (string message in messages) {
			// The chosen side stays NZL through every round, so no match swaps it.
			Assert.StartsWith("<color=#323232ff>NZL", Text("team"));
			SecondHalf(20, 3);
			Assert.Contains(message, Gui());
			ToMenuAfterFullTime();
		}
		Assert.Equal(7, Menu.teamWins);
		Assert.True(Named("panel 2 (main menu)")[0].transform.localPosition.x == 0f);
	}

	[Fact]
	public void SixNationsPlaysFiveRoundsWithATable ()
	{
		ToMainMenu();
		Run("click Menu.TournClick\nwait 1\nclick Menu.SixClick\nwait 1\nclick Menu.TeamClick1 16\nwait 1");
		for (int round = 1; round <= 5; round++) {
			SecondHalf(60, 0);
			Assert.Contains(round < 5 ? "Next game after the break" : "GRAND SLAM\nCHAMPIONS!", Gui());
			if (round < 5) {
				ToMenuAfterFullTime();
				// After round r of 60 - 0 wins, IRE heads the table with r wins, no draws or
				// losses and a difference of 60r; round 2, for example, reads 2, 0, 0, 120.
				Assert.StartsWith("\tW D L  PD\n<color=#43DD23ff>IRE\t " + round + "  0  0  " + 60 * round, Text("table"));
				Run("click Menu.TableClick\nwait 1");
			}
		}
		Run("tap GRAND SLAM\nwait 0.5");
		// Five 60 - 0 wins add up to the 300 difference shown on the final table.
		Assert.Contains("IRE\t 5  0  0  300", Gui());
	}

	[Fact]
	public void FourTeamChampionshipPlaysThreeRounds ()
	{
		ToMainMenu();
		Run("click Menu.TournClick\nwait 1\nclick Menu.RCClick\nwait 1\nclick Menu.TeamClick2 10\nwait 1");
		for (int round = 1; round <= 3; round++) {
			SecondHalf(0, 80);
			if (round < 3) {
				Assert.Contains("Next game after the break", Gui());
				ToMenuAfterFullTime();
				// EndsWith on the whole table puts NZL on the last row; after round 2 the row
				// reads 0, 0, 2, -160.
				Assert.EndsWith("NZL\t 0  0  " + round + "  " + -80 * round + "</color>", Text("table"));
				Run("click Menu.TableClick\nwait 1");
			}
		}
		Assert.Contains("BETTER LUCK\nNEXT TIME.", Gui());
	}

	[Fact]
	public void LionsTourPlaysThreeTests ()
	{
		ToMainMenu();
		Run("click Menu.LionsClick\nwait 1\nclick Menu.LionsOpp 5\nwait 1");
		// LionsOpp 5 picks the side shown as RSA, the tour opponent in every test below.
		Assert.StartsWith("<color=#105C2Cff>RSA", Text("tour opponent"));
		SecondHalf(3, 20);
		ToMenuAfterFullTime();
		// Losing the first test puts one on the lost counter before the two wins that take the
		// tour 2 - 1.
		Assert.Equal("1", Text("tests lost"));
		SecondHalf(20, 3);
		ToMenuAfterFullTime();
		SecondHalf(20, 3);
		Assert.Contains("You won the tour!\nB&I 2 - 1 RSA", Gui());
		ToMenuAfterFullTime();
		// Finishing the tour clears the Lions mode.
		Assert.False(Menu.isLions);
	}

	[Fact]
	public void LoadingScreenStepsItsDotsAndGoesOnWhenTheAdFails ()
	{
		// Waits out the splash so the menu is loaded before the loading screen is forced.
		Run("wait 7");
		AutoFade.inst.JustLoadLevel("loading");
		Run("wait 0.7");
		// At 0.7 s the dots have stepped once, from one to two;
		// LoadingRules.DotsStepEverySixTenthsOfASecond traces the full cycle.
		Assert.Equal("Loading . .", Text("loading text"));
		Assert.Equal("Ad failed to load", Text("ad text"));
		Run("wait 0.6");
		Assert.Equal("level", Host.scene);
		// Leaving after a failed ad sets the half-time flag, so the level loads as the second
		// half.
		Assert.True(GameManager.isHalfTime);
	}

	/// <summary>
	/// Reads the alpha of the one fade texture drawn this frame from its text after the first six
	/// characters; Single throws if there is no fade texture, or more than one.
	/// </summary>
	static float Fade () { return float.Parse(Host.Drawn.Single(d => d.kind == "Texture").text.Substring(6), System.Globalization.CultureInfo.InvariantCulture); }

	[Fact]
	public void FadesAreDrawnBetweenScenes ()
	{
		// 5.3 s in, the splash's fade-out is under way: the value rises until the menu loads, then
		// falls as the menu fades in.
		Run("wait 5.3");
		float alpha = Fade();
		Run("wait 0.2");
		Assert.True(Fade() > alpha);
		Run("wait 0.4");
		Assert.Equal("menu", Host.scene);
		alpha = Fade();
		Run("wait 0.2");
		Assert.True(Fade() < alpha);
		Run("wait 0.5");
		// Once the fade-in ends, no fade texture is drawn at all.
		Assert.DoesNotContain(Host.Drawn, d => d.kind == "Texture");
		// After JustLoadLevel the value is already falling 0.1 s in, with no rising half seen.
		AutoFade.inst.JustLoadLevel("loading");
		Run("wait 0.1");
		alpha = Fade();
		Run("wait 0.5");
		Assert.True(Fade() < alpha);
	}

	[Fact]
	public void ScreenshotKeyWritesNumberedFiles ()
	{
		ToMainMenu();
		Run("click Menu.PracClick\nwait 3\nkey space\nkey space");
		// Each press of space writes the next numbered file, counting from zero.
		Assert.Equal(new[] { "screenshot: /Users/devuser/Documents/Me/unity/SCREENS/pics/0.png", "screenshot: /Users/devuser/Documents/Me/unity/SCREENS/pics/1.png" },
			Host.lines.Where(l => l.StartsWith("screenshot")));
	}

	[Fact]
	public void KeysAndMouseSteerPassKickAndTackle ()
	{
		ToMainMenu();
		// A quick match kicked off and waited through until one of our players carries the ball.
		Run("click Menu.QuickClick\nwait 1\nclick Menu.ReadyClick 7\nwait 1\nclick Menu.PlayClick\nwait 3\ntap TAP HERE\nwait 2.2");
		GameObject carrier = Ball.ballPlayer;
		float x = carrier.transform.position.x;
		Run("hold-key D 1");
		// Holding D for one second moves the carrier right by more than half a unit.
		Assert.True(carrier.transform.position.x > x + 0.5f);
		// Picks the team-mate behind the ball who is closest in x to where the carrier started, so
		// the click is a legal pass.
		GameObject mate = Named("player").Where(p => p != carrier && p.transform.position.y < Ball.ballPos.y).OrderBy(p => Mathf.Abs(p.transform.position.x - x)).First();
		Vector2 at = Px(mate.transform.position);
		Host.Click(at.x, at.y);
		Run("wait 0.6");
		Assert.Equal(mate.transform, Named("Ball")[0].transform.parent);
		// Space kicks the ball away, which hands possession over and puts us on defence.
		Run("key space\nwait 2.5");
		Assert.Contains("sound: kick", Host.lines);
		Assert.True(GameManager.isDefending);
		Run("mouse 960 540");
		// With the mouse held at screen centre, the tackle-ready flag goes false within two
		// seconds.
		Until(() => !PlayInput.playerOkToTackle, 2f);
	}
}
