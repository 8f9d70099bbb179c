/*
 * Drives the main-menu settings through Play's scripted commands, and checks both the live effect
 * and the saved values that "show" prints. Each test boots afresh. RoundCount 1 makes the game
 * start at the menu, while the last test boots with no values so that the first round starts with
 * its tutorial.
 */
using Xunit;

public class SettingsTests
{
	[Fact]
	public void theSoundToggleMutesAndTheChoiceIsKeptAfterARestart()
	{
		Play.boot("RoundCount", "1");
		Play.run("wait 3", "click NGUI Root/MainMenuView/Settings/Sound");
		Assert.Equal(0f, AudioController.globalVolume);
		// A restart keeps the saved values, so the muted volume must come back from AudioMute and
		// not from the earlier click.
		Play.restart();
		Play.run("wait 3");
		Assert.Equal(0f, AudioController.globalVolume);
		Assert.Contains("AudioMute=1", Play.run("show"));
		Play.run("click NGUI Root/MainMenuView/Settings/Sound");
		Assert.Equal(1f, AudioController.globalVolume);
	}

	[Fact]
	public void theTierToggleSavesTheTierAndReloadsTheScene()
	{
		// opt starts at 3, so reading 1 afterwards proves the toggle changed it.
		Play.boot("RoundCount", "1", "opt", "3");
		Play.run("wait 3");
		Lantalin before = Lantalin.instance;
		Play.run("click NGUI Root/MainMenuView/Settings/Graphics", "wait 3");
		Assert.Contains("opt=1", Play.run("show"));
		Assert.Equal(1, TheDevice.performanceTier);
		// A new Lantalin instance shows the scene was reloaded, and the state is Menu again after
		// it.
		Assert.NotSame(before, Lantalin.instance);
		Assert.Equal(LantalinState.Menu, Play.state);
	}

	[Fact]
	public void theLanguageListOffersTheLanguagesAndKeepsTheChoice()
	{
		Play.boot("RoundCount", "1");
		string open = Play.run("wait 3", "click NGUI Root/MainMenuView/Settings/Language", "show");
		Assert.Contains("Language/English: English", open);
		Assert.Contains("Language/Finnish: Finnish", open);
		string chosen = Play.run("click NGUI Root/MainMenuView/Settings/Language/Finnish", "show");
		Assert.Contains("Language=Finnish", chosen);
		// Once a language is picked the list closes, so none of its entries are shown.
		Assert.DoesNotContain("Language/English", chosen);
	}

	[Fact]
	public void theSettingsShowTheVersionOnTheMenuOnly()
	{
		Play.boot("RoundCount", "1");
		Assert.Contains("label NGUI Root/MainMenuView/Settings/Version: 1.0", Play.run("wait 3", "show"));
		Play.run("click NGUI Root/MainMenuView/Play", "wait 1", "click NGUI Root/MenuForwardButton", "wait 4");
		// Past the play and forward buttons a round is running, and the settings are neither shown
		// nor clickable.
		Assert.DoesNotContain("Settings", Play.run("show"));
		Assert.Contains("no active control", Play.run("click NGUI Root/MainMenuView/Settings/Graphics"));
	}

	[Fact]
	public void theFirstRoundOfAFirstStartTeachesSmashingThenSetsThePickUpTasksUntilTheRoundEnds()
	{
		Play.boot();
		Play.run("wait 5");
		Assert.Equal(LantalinState.Game, Play.state);
		Assert.Null(Lantalin.instance.GetComponent<TutorialCoins>());
		// Booting with no values is a first start, and the tutorial components appear only once
		// the player taps during the round.
		Play.run("tap 700 320", "wait 1");
		Assert.NotNull(Lantalin.instance.GetComponent<TutorialCoins>());
		Assert.NotNull(Lantalin.instance.GetComponent<TutorialPowerup>());
		Play.run("wait 70");
		Assert.Null(Lantalin.instance.GetComponent<TutorialCoins>());
		Play.restart();
		Play.run("wait 3", "click NGUI Root/MainMenuView/Play", "wait 1", "click NGUI Root/MenuForwardButton", "wait 5", "tap 700 320", "wait 1");
		Assert.Null(Lantalin.instance.GetComponent<TutorialCoins>());
	}
}
