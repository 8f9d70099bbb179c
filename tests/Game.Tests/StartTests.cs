/*
 * Checks where booting leads: with no saved values through the splash into the first round, and
 * with RoundCount 1 to the menu.
 */
using Xunit;

public class StartTests
{
	[Fact]
	public void aFirstStartGoesFromTheSplashIntoTheFirstRound()
	{
		Play.boot();
		Assert.Equal(LantalinState.Splash, Play.state);
		Play.run("wait 3");
		Assert.Equal(LantalinState.Game, Play.state);
	}

	[Fact]
	public void aPlayerWhoHasPlayedBeforeStartsAtTheMenu()
	{
		Play.boot("RoundCount", "1");
		Play.run("wait 3");
		Assert.Equal(LantalinState.Menu, Play.state);
		Assert.Contains("state: Menu", Play.run("show"));
	}
}
