/*
 * Checks each tournament's progression by jumping straight to a chosen match: World Cup knockout
 * draws and results, the Six Nations table's bookkeeping and its final messages, the four-team
 * championship's simulated fixture, and a Lions tour lost on draws. Setup helpers pick the mode
 * and side through menu clicks, then overwrite Menu.matchNumber and Menu.teamWins. SecondHalf then
 * ends each match on a fixed score.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldCupRules : GameTest
{
	/// <summary>
	/// Sets up the cup with a side, then overwrites the match number and win count to start at any
	/// stage.
	/// </summary>
	static void WorldCup (int team, int matchNumber, int teamWins)
	{
		ToMainMenu();
		Run("click Menu.TournClick\nwait 1\nclick Menu.WCClick\nwait 1\nclick Menu.TeamClick3 " + team + "\nwait 1");
		Menu.matchNumber = matchNumber;
		Menu.teamWins = teamWins;
	}

	[Theory]
	[InlineData(10, 3, "NZL  VS  FRA")]
	[InlineData(10, 2, "NZL  VS  IRE")]
	[InlineData(0, 3, "AUS  VS  SCO")]
	[InlineData(0, 2, "AUS  VS  RSA")]
	public void QuarterfinalOpponentDependsOnTheGroupAndTheGroupWins (int team, int winsBefore, string fixture)
	{
		// At the last group match, the group and the win count decide the quarterfinal opponent:
		// NZL meets FRA after a third group win and IRE after a second.
		WorldCup(team, 3, winsBefore);
		SecondHalf(20, 3);
		Assert.Contains("QUARTERFINAL -\n" + fixture, Gui());
	}

	[Fact]
	public void FewerThanThreeGroupWinsEndTheCup ()
	{
		// One win before the last group match gives two, below the three needed.
		WorldCup(10, 3, 1);
		SecondHalf(20, 3);
		Assert.Contains("You didn't make the\nquarterfinals", Gui());
		ToMenuAfterFullTime();
		Assert.True(Named("panel 2 (main menu)")[0].transform.localPosition.x == 0f);
	}

	[Fact]
	public void SemifinalAndFinalOpponentsFollowTheWins ()
	{
		WorldCup(10, 4, 3);
		SecondHalf(20, 3);
		// From match 4 with three wins, winning the quarterfinal brings the semifinal against AUS
		// and a 4 - 0 record.
		Assert.Contains("SEMIFINAL -\nNZL  VS  AUS", Gui());
		ToMenuAfterFullTime();
		Assert.Equal("4 won : 0 lost", Text("team record"));
		SecondHalf(20, 3);
		Assert.Contains("THE FINAL -\nNZL  VS  RSA", Gui());
	}

	[Theory]
	[InlineData(20, 3, "CHAMPIONS!")]
	[InlineData(3, 20, "RUNNER UP.")]
	public void TheFinalCrownsTheWinner (int us, int them, string message)
	{
		WorldCup(10, 6, 6);
		SecondHalf(us, them);
		Assert.Contains("FULL TIME\nNZL " + us + " - " + them, Gui());
		Assert.Contains("\n" + message, Gui());
		// The win sound plays only when the final is won.
		Assert.Equal(us > them, Host.lines.Contains("sound: win"));
	}

	[Fact]
	public void ADrawCountsAsALoss ()
	{
		WorldCup(10, 0, 0);
		SecondHalf(10, 10);
		ToMenuAfterFullTime();
		// A 10 - 10 draw goes on the record as a loss, with no drawn column.
		Assert.Equal("0 won : 1 lost", Text("team record"));
	}
}

public class SixNationsRules : GameTest
{
	/// <summary>
	/// The six nations' team numbers.
	/// </summary>
	static readonly int[] six = { 1, 16, 8, 2, 15, 17 };

	static void SixNations (int matchNumber)
	{
		ToMainMenu();
		Run("click Menu.TournClick\nwait 1\nclick Menu.SixClick\nwait 1\nclick Menu.TeamClick1 16\nwait 1");
		Menu.matchNumber = matchNumber;
	}

	/// <summary>
	/// A weighting of wins over draws over points difference; the table order must never rise by
	/// it.
	/// </summary>
	static int Key (int team) { return Teams.tourn6Wins[team] * 3000 + Teams.tourn6Draws[team] * 600 + Teams.tourn6Diff[team] * 7; }

	[Fact]
	public void AWinADrawAndALossMoveTheTable ()
	{
		SixNations(0);
		// IRE's wins, draws, losses and difference after 20 - 10, 10 - 10 and 0 - 30: the
		// difference runs 10, 10, then -20.
		int[][] expected = { new[] { 1, 0, 0, 10 }, new[] { 1, 1, 0, 10 }, new[] { 1, 1, 1, -20 } };
		int[][] results = { new[] { 20, 10 }, new[] { 10, 10 }, new[] { 0, 30 } };
		for (int round = 0; round < 3; round++) {
			SecondHalf(results[round][0], results[round][1]);
			Assert.Equal(expected[round], new[] { Teams.tourn6Wins[16], Teams.tourn6Draws[16], Teams.tourn6Losses[16], Teams.tourn6Diff[16] });
			// Each result adds its margin to one side and takes it from the other, so the six
			// differences always sum to zero.
			Assert.Equal(0, six.Sum(t => Teams.tourn6Diff[t]));
			// Every nation has played one match per round, so the other fixtures are simulated as
			// ours is played.
			Assert.All(six, t => Assert.Equal(round + 1, Teams.tourn6Wins[t] + Teams.tourn6Draws[t] + Teams.tourn6Losses[t]));
			Assert.Equal(six.OrderBy(t => t), Menu.tourn6All.OrderBy(t => t));
			for (int i = 1; i < 6; i++) Assert.True(Key(Menu.tourn6All[i - 1]) >= Key(Menu.tourn6All[i]));
		}
	}

	[Theory]
	[InlineData(100, 0, "CHAMPIONS BY\nPOINTS DIFFERENCE.")]
	[InlineData(0, 100, "BETTER LUCK\nNEXT TIME.")]
	public void TheLastRoundNamesTheChampions (int us, int them, string message)
	{
		// Match 4 is the last round.
		SixNations(4);
		SecondHalf(us, them);
		Assert.Contains(message, Gui());
		Run("tap FULL TIME\nwait 0.5");
		Assert.Contains("\tW D L  PD", Gui());
		// Tapping full time shows the final table as seven labels.
		Assert.Equal(7, Host.Drawn.Count(d => d.kind == "Label"));
	}
}

public class FourTeamRules : GameTest
{
	[Fact]
	public void TheOtherTwoSidesPlayTheSimulatedFixtureAndTheTableHasFourRows ()
	{
		ToMainMenu();
		Run("click Menu.TournClick\nwait 1\nclick Menu.RCClick\nwait 1\nclick Menu.TeamClick2 10\nwait 1");
		string opponent = Teams.enemyName;
		SecondHalf(20, 3);
		// The line two below the full-time heading is the other two sides' fixture.
		string fixture = Gui().Split('\n').SkipWhile(l => l != "FULL TIME").ElementAt(2);
		string[] others = new[] { "AUS", "RSA", "ARG" }.Where(n => n != opponent).ToArray();
		Assert.Matches("^(" + others[0] + "|" + others[1] + ") [0-9]+ - [0-9]+ (" + others[0] + "|" + others[1] + ")$", fixture);
		Assert.NotEqual(fixture.Split(' ')[0], fixture.Split(' ').Last());
		ToMenuAfterFullTime();
		// A header line plus four team rows.
		Assert.Equal(5, Text("table").Split('\n').Length);
	}
}

public class LionsRules : GameTest
{
	[Fact]
	public void ADrawIsALossAndTwoLossesLoseTheTour ()
	{
		ToMainMenu();
		Run("click Menu.LionsClick\nwait 1\nclick Menu.LionsOpp 5\nwait 1");
		// The 10 - 10 draw counts as a lost test, so the later loss makes two losses and loses the
		// tour.
		SecondHalf(10, 10);
		ToMenuAfterFullTime();
		Assert.Equal("0", Text("tests won"));
		Assert.Equal("1", Text("tests lost"));
		SecondHalf(20, 3);
		Assert.DoesNotContain("tour", Gui());
		ToMenuAfterFullTime();
		SecondHalf(3, 20);
		Assert.Contains("You lost the tour\nRSA 2 - 1 B&I", Gui());
	}
}
