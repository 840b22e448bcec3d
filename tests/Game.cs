using UnityEngine;
using Xunit;

// The engine stand-in holds its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the program does: the example's scenes, the logo scene first.
/// </summary>
public abstract class GameTest
{
	protected GameTest ()
	{
		Host.Reset();
		Host.output = null;
		Random.InitState(7);
		Scenes.Register();
		Host.Load("logo");
	}
}

public class SplashTest : GameTest
{
	[Fact]
	public void LogoFadesToTheMenuAfterFiveSeconds ()
	{
		Host.Run(4f);
		Assert.Equal("logo", Host.scene);
		Host.Run(2f);
		Assert.Equal("menu", Host.scene);
		Assert.True(Menu.isTutMenu);
	}
}
