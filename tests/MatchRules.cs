using System.Linq;
using UnityEngine;
using Xunit;

public class MatchRules : GameTest
{
	/// <summary>
	/// Practice has no opponents: after the kick-off a player holds the ball.
	/// </summary>
	static GameObject PracticeKickOff ()
	{
		ToMainMenu();
		Run("click Menu.PracClick\nwait 3\ntap TAP HERE");
		Until(() => GameManager.isBallInHand);
		return Ball.ballPlayer;
	}

	static void MoveTo (GameObject o, float x, float y)
	{
		o.transform.position = new Vector3(x, y, 0f);
		Run("wait 0.1");
	}

	static void Try (GameObject carrier)
	{
		MoveTo(carrier, 0f, 11f);
		Until(() => GameManager.isConversion && GameManager.instance.newKickReady && !GameManager.isKickedGUI);
	}

	[Fact]
	public void OnlyTheCarrierPastHalfwayScoresATryOncePerPhase ()
	{
		GameObject carrier = PracticeKickOff();
		GameObject other = Named("player").First(p => p != carrier);
		MoveTo(other, other.transform.position.x, 12.5f);
		MoveTo(carrier, carrier.transform.position.x, -12.5f);
		Assert.Equal(0, GameManager.score);
		Try(carrier);
		Assert.Equal(5, GameManager.score);
		Assert.Contains("sound: cheer", Host.lines);
		MoveTo(other, 3f, 0f);
		MoveTo(other, 3f, 12.5f);
		Assert.Equal(5, GameManager.score);
	}

	[Fact]
	public void NoTryWhileAPassIsInTheAir ()
	{
		GameObject carrier = PracticeKickOff();
		MoveTo(carrier, 0f, 9f);
		GameObject mate = Named("player").Where(p => p != carrier && p.transform.position.y < 9f).OrderBy(p => Mathf.Abs(p.transform.position.x)).First();
		Vector2 at = Px(mate.transform.position);
		Host.Tap(at.x, at.y);
		Assert.True(Ball.isPassCompleted);
		MoveTo(carrier, 0f, 12.5f);
		Assert.Equal(0, GameManager.score);
		Until(() => Named("Ball")[0].transform.parent == mate.transform);
	}

	[Fact]
	public void AConversionScoresTwoOnlyThroughThePosts ()
	{
		GameObject carrier = PracticeKickOff();
		Try(carrier);
		Kick();
		Until(() => GameManager.isRestart);
		Assert.Equal(7, GameManager.score);
		Play(() => GameManager.isBallInHand);
		Try(Ball.ballPlayer);
		Swipe(Ball.ballPos, new Vector3(6f + PlayInput.windDir, 15f, 0f));
		Until(() => GameManager.isRestart);
		Assert.Equal(12, GameManager.score);
	}

	[Fact]
	public void TheWindMovesTheAimAndShowsOnTheFlags ()
	{
		Try(PracticeKickOff());
		float wind = PlayInput.windDir;
		Assert.NotEqual(0f, wind);
		Assert.Equal(0f, wind / Teams.teamKick - Mathf.FloorToInt(wind / Teams.teamKick + 0.5f), 3);
		Cloth cloth = Host.Objects.First(o => o.name == (wind > 0 ? "cloth2" : "cloth1") && o.activeInHierarchy).GetComponent<Cloth>();
		Assert.Equal(wind * 10f, cloth.randomAcceleration.y, 3);
		Swipe(Ball.ballPos, new Vector3(0.2f, 15f, 0f));
		Assert.Equal(0.2f - wind, PlayInput.kickPos2.x, 1);
	}

	[Fact]
	public void TheClockRunsOnlyInPlayAndNeverInPractice ()
	{
		ToMainMenu();
		Run("click Menu.QuickClick\nwait 1\nclick Menu.ReadyClick 7\nwait 1\nclick Menu.PlayClick\nwait 6");
		Assert.Contains("1:20", Gui());
		Run("tap TAP HERE\nwait 3");
		Assert.Matches("\n1:1[0-9]\n", Gui());
		AutoFade.inst.JustLoadLevel("menu");
		Run("wait 1\nclick Menu.PracClick\nwait 3");
		for (int i = 0; i < 6000; i++) Step();
		Assert.DoesNotContain("PLAY 2ND HALF", Gui());
		Assert.True(GameManager.score > 0);
	}

	[Fact]
	public void TheHalfEndsOnlyAtTheLastTackleAfterTheClock ()
	{
		ToMainMenu();
		Run("click Menu.QuickClick\nwait 1\nclick Menu.ReadyClick 7\nwait 1\nclick Menu.PlayClick\nwait 3");
		Play(() => {
			if (Gui().Contains("0:0")) GameManager.isLastTackle = false;
			return Gui().Contains("0:00");
		});
		GameManager.isLastTackle = false;
		Run("wait 0.1");
		Assert.DoesNotContain("PLAY 2ND HALF", Gui());
		GameManager.isLastTackle = true;
		Host.Frame();
		Assert.Contains("PLAY 2ND HALF", Gui());
		Assert.Contains("sound: whistle", Host.lines.Skip(Host.lines.Count - 2));
	}

	/// <summary>
	/// A tackle held for 5 s turns the ball over to the closest opponent, who need not be the one
	/// that made the tackle.
	/// </summary>
	[Fact]
	public void ATackleHeldFiveSecondsTurnsTheBallOverWhicheverEnemyIsClosest ()
	{
		ToMainMenu();
		Run("click Menu.QuickClick\nwait 1\nclick Menu.ReadyClick 7\nwait 1\nclick Menu.PlayClick\nwait 3\ntap TAP HERE");
		Until(() => GameManager.isBallInHand);
		GameManager.isTackle = true;
		Until(() => GameManager.isDefending, 10f);
		Assert.True(Ball.ballPlayer.GetComponent<Enemy>().isClosestEnemy);
		Assert.DoesNotContain(Host.lines, l => l.StartsWith("exception"));
	}

	/// <summary>
	/// A quick match's second half, waiting for the user to restart to an opponent.
	/// </summary>
	static void SecondHalfRestart ()
	{
		ToMainMenu();
		Run("click Menu.QuickClick\nwait 1\nclick Menu.ReadyClick 7\nwait 1\nclick Menu.PlayClick\nwait 3");
		StartSecondHalf();
		Until("TAP OPPONENT");
	}

	/// <summary>
	/// A quick match's second half, restarted to an opponent who now holds the ball.
	/// </summary>
	static void OpponentsBall ()
	{
		SecondHalfRestart();
		Run("tap enemy");
		Until(() => GameManager.isDefending && !Ball.isPassCompleted);
	}

	/// <summary>
	/// An opponent's pass that reaches a receiver already in the in-goal scores once it has arrived.
	/// </summary>
	[Fact]
	public void AReceiverAlreadyInTheInGoalScoresWhenThePassArrives ()
	{
		OpponentsBall();
		GameObject receiver = Ball.ballPlayer = Named("enemy").First(e => e != Ball.ballPlayer);
		receiver.transform.position = new Vector3(0f, -13f, 0f);
		Ball.passPos = receiver.transform.position;
		PlayInput.isPass = true;
		Run("wait 0.1");
		Assert.Equal(0, GameManager.scoreEnemy);
		Until(() => GameManager.scoreEnemy == 5);
	}

	/// <summary>
	/// A pass asked for while the opponent's ball lies in the in-goal ahead of its carrier starts
	/// once the ball is back in his hand, even during a tackle.
	/// </summary>
	[Fact]
	public void APassAskedForWithTheBallAheadInTheInGoalStartsOnceTheBallIsBackInHand ()
	{
		OpponentsBall();
		GameObject carrier = Ball.ballPlayer;
		carrier.transform.position = new Vector3(carrier.transform.position.x, -10f, 0f);
		Host.Frame();
		Named("Ball")[0].transform.position = new Vector3(carrier.transform.position.x, -12.9f, 0f);
		Ball.passPos = Named("enemy").First(e => e != carrier).transform.position;
		PlayInput.isPass = true;
		GameManager.isTackle = true;
		Until(() => !PlayInput.isPass, 2f);
		Assert.False(GameManager.isTackle);
	}

	static GameObject Enemy (int order)
	{
		return Named("enemy").First(e => e.GetComponent<Enemy>().enemyOrder == order);
	}

	/// <summary>
	/// At a tackle on the opponent at one end, his support spreads across the pitch to the other
	/// touchline, a fifth of the way short of it.
	/// </summary>
	[Fact]
	public void SupportAtATackleOnAnEndOpponentSpreadsShortOfTheFarTouchline ()
	{
		OpponentsBall();
		foreach (GameObject e in Named("enemy")) e.transform.position = new Vector3(-3f - e.GetComponent<Enemy>().enemyOrder, 4f, 0f);
		Ball.ballPlayer = Enemy(0);
		Ball.ballSwap = true;
		MoveTo(Enemy(0), 0f, 4f);
		GameManager.isTackle = true;
		Run("wait 0.8");
		Assert.Equal(6.4f, Enemy(4).transform.position.x, 1);
	}

	/// <summary>
	/// After a restart the next opponent pass goes to a neighbour of the receiver, even when the
	/// ball lands nearer another opponent.
	/// </summary>
	[Fact]
	public void AfterARestartTheNextPassGoesToTheReceiversNeighbour ()
	{
		SecondHalfRestart();
		Enemy(3).transform.position = new Vector3(Enemy(0).transform.position.x - 0.1f, Enemy(3).transform.position.y, 0f);
		Vector2 at = Px(Enemy(3).transform.position);
		Host.Tap(at.x, at.y);
		Assert.Equal(3, Ball.kickRand);
		Until(() => GameManager.isDefending);
		Assert.Equal(1, Mathf.Abs(Ball.passOrder - 3));
	}

	/// <summary>
	/// A tackle by an opponent turns the ball over only when a roll below the tackle count reaches
	/// the mode's tackle limit times the team's strength; k is the first count at which it can.
	/// </summary>
	[Theory]
	[InlineData("QuickClick\nwait 1\nclick Menu.TeamClick\nwait 1\nclick Menu.TeamClick3 10\nwait 1\nclick Menu.ReadyClick 7", 7)]
	[InlineData("QuickClick\nwait 1\nclick Menu.TeamClick\nwait 1\nclick Menu.TeamClick3 14\nwait 1\nclick Menu.ReadyClick 7", 5)]
	[InlineData("TournClick\nwait 1\nclick Menu.WCClick\nwait 1\nclick Menu.TeamClick3 10\nwait 1\nclick Menu.ReadyClick 9", 5)]
	[InlineData("TournClick\nwait 1\nclick Menu.SixClick\nwait 1\nclick Menu.TeamClick1 1\nwait 1\nclick Menu.ReadyClick 9", 6)]
	public void TurnoversFollowTheTackleCountTheModesLimitAndTheTeamsStrength (string setup, int k)
	{
		ToMainMenu();
		Run("click Menu." + setup + "\nwait 1\nclick Menu.PlayClick\nwait 3\ntap TAP HERE");
		Until(() => GameManager.isTackle && GameManager.tackleCount == 1);
		GameObject carrier = Ball.ballPlayer, enemy = Named("enemy")[0];
		Assert.Equal(0, Turnovers(carrier, enemy, k - 1));
		Assert.True(Turnovers(carrier, enemy, k) > 0);
	}

	static int Turnovers (GameObject carrier, GameObject enemy, int count)
	{
		int turnovers = 0;
		for (int i = 0; i < 150; i++) {
			GameManager.isTackle = false;
			GameManager.tackleCount = count - 1;
			carrier.transform.position = new Vector3(0f, -5f, 0f);
			enemy.transform.position = carrier.transform.position;
			Host.Frame();
			if (Ball.ballPlayer != carrier) {
				turnovers++;
				Ball.ballPlayer = carrier;
				GameManager.instance.GameState(2);
			}
			enemy.transform.position = new Vector3(8f, 13f, 0f);
			Host.Frame();
		}
		return turnovers;
	}

	[Fact]
	public void TheMouseAimsTheConversionAndRestartsToAClickedOpponent ()
	{
		Try(PracticeKickOff());
		Vector2 from = Px(Ball.ballPos), to = Px(new Vector3(0.2f + PlayInput.windDir, 15f, 0f));
		Host.Drag(from.x, from.y, to.x, to.y);
		Until(() => GameManager.isRestart);
		Assert.Equal(7, GameManager.score);
		AutoFade.inst.JustLoadLevel("menu");
		Run("wait 1\nclick Menu.PlayClick\nwait 3");
		StartSecondHalf();
		Until("TAP OPPONENT");
		GameObject enemy = Named("enemy")[1];
		Vector2 at = Px(enemy.transform.position);
		Host.Click(at.x, at.y);
		Assert.True(GameManager.isEnemyKickRePos);
		Assert.Equal(enemy.GetComponent<Enemy>().enemyOrder, Ball.kickRand);
	}
}
