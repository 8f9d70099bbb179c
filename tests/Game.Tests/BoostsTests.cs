// Boosts before a round, the coin-doubler free trial and the room packs, played through the scene as the start builds it.
using UnityEngine;
using Xunit;

public class BoostsTests
{
	/// <summary>
	/// Paths in the scene hierarchy. The tests join them with a child name and look for the result
	/// in what the "show" command prints, such as a path followed by ": FREE".
	/// </summary>
	const string boosts = "NGUI Root/BoostsMenu_NGUI/Boosts/";
	const string packs = "NGUI Root/RoomPacks/";
	const string dialog = "NGUI Root/ValvorioDialogUIRoot/ValvorioDialogUI(Clone)/";
	/// <summary>
	/// This is a whole command for Play.run, not a path. In these tests, pressing it leads on from
	/// a menu screen into the round or the trial screen.
	/// </summary>
	const string forward = "click NGUI Root/MenuForwardButton";

	/// <summary>
	/// The value is read from the save on each access, so an assertion sees whatever the game has
	/// written up to that moment.
	/// </summary>
	static long coins { get { return SaveManager.loadValueLong("Coins"); } }
	static int saved(string key) { return SaveManager.loadValueInt(key); }

	// From the menu into the boost screen, or into the shop's room packs tab.
	static string into(string screen)
	{
		// The room packs tab sits inside the shop, so it takes two clicks; every other screen is
		// one button on the main menu.
		if (screen == "RoomPacks")
			return Play.run("wait 4", "click NGUI Root/MainMenuView/Shop", "wait 1", "click NGUI Root/GearShopTabs/RoomPacks", "wait 1", "show");
		return Play.run("wait 4", "click NGUI Root/MainMenuView/" + screen, "wait 1", "show");
	}

	/// <summary>
	/// The given key/value pairs become the save before the start, so each test sets its own round
	/// count, coins and boost totals.
	/// </summary>
	static string open(string screen, params string[] savedKeyValues)
	{
		Play.boot(savedKeyValues);
		return into(screen);
	}

	[Fact]
	public void aBoostIsFreeTheFirstTimeAndTheRoundUsesItUp()
	{
		Assert.Contains(boosts + "ExtraTime/Cost: FREE", open("Play", "Coins", "2000", "RoundCount", "1"));
		Play.run("click " + boosts + "ExtraTime", forward, "wait 67");
		Assert.Equal(2000, coins);
		// The round clears addTime, while bTimeTotal goes from 0 to 1; the next test shows that a
		// total of 1 makes the boost cost 500.
		Assert.Equal(0, saved("addTime"));
		Assert.Equal(1, saved("bTimeTotal"));
		// The countdown, 60 s and the 5 s of the boost: a round without it would be over.
		Assert.Equal(LantalinState.Game, Play.state);
		// Six more seconds make 73 in all, which is past even the boosted length, so the menu is
		// back.
		Play.run("wait 6");
		Assert.Equal(LantalinState.Menu, Play.state);
	}

	[Fact]
	public void aBoostUsedBeforeIsBoughtRefundedOnUntoggleAndKeptAfterARestart()
	{
		Assert.Contains(boosts + "ExtraTime/Cost: $500", open("Play", "Coins", "2000", "RoundCount", "1", "bTimeTotal", "1"));
		Play.run("click " + boosts + "ExtraTime");
		// Toggling on charges at once (2000 - 500 = 1500), and the next click toggles off and
		// refunds the full 500.
		Assert.Equal(1500, coins);
		Play.run("click " + boosts + "ExtraTime");
		Assert.Equal(2000, coins);
		Assert.Equal(0, saved("addTime"));
		// The boost is bought again before the restart. After the reboot the coins are still 1500
		// and a click still refunds, so the purchase was saved with the boost on.
		Play.run("click " + boosts + "ExtraTime");
		Play.restart();
		into("Play");
		Assert.Equal(1500, coins);
		Play.run("click " + boosts + "ExtraTime");
		Assert.Equal(2000, coins);
		Assert.Equal(0, saved("addTime"));
	}

	[Fact]
	public void aBoostIsNotTakenWithoutTheCoinsForIt()
	{
		// 400 coins are below the price of 500, so the click changes nothing and the round runs
		// without the boost or a new count.
		open("Play", "Coins", "400", "RoundCount", "1", "bTimeTotal", "1");
		Play.run("click " + boosts + "ExtraTime", forward, "wait 5");
		Assert.Equal(400, coins);
		Assert.Equal(0, saved("addTime"));
		Assert.Equal(1, saved("bTimeTotal"));
	}

	[Fact]
	public void everyFifthRoundWithoutTheCoinDoublerOffersItFreeForThatRound()
	{
		open("Play", "RoundCount", "5");
		Play.run(forward, "wait 2");
		Assert.Equal(LantalinState.FreeTrialDisplay, Play.state);
		Assert.Contains("NGUI Root/CoinDoublerTrialView/Title", Play.run("show"));
		// The free flag is set while the trial screen is up, and it is back at 0 once that round
		// has ended after the wait of 70.
		Assert.Equal(1, saved("Coindoubler_free"));
		Play.run(forward, "wait 1");
		Assert.Equal(LantalinState.Game, Play.state);
		Assert.Equal(SpecialRoundType.FreeCoinDoubler, FreeTrialDisplayModule.lastRoundType);
		Play.run("wait 70");
		Assert.Equal(0, saved("Coindoubler_free"));
	}

	[Theory]
	[InlineData("RoundCount", "4")]
	[InlineData("RoundCount", "5", "Coindoubler", "1")]
	public void otherRoundsAndOwnersOfTheCoinDoublerGoStraightIntoTheRound(params string[] savedKeyValues)
	{
		// Each row is passed on as saved pairs. Neither round 4 nor a saved Coindoubler of 1 leads
		// to the trial state or sets the free flag.
		open("Play", savedKeyValues);
		Play.run(forward, "wait 2");
		Assert.Equal(LantalinState.Game, Play.state);
		Assert.Equal(0, saved("Coindoubler_free"));
	}

	[Fact]
	public void aRoomPackIsBoughtSelectedAndDeselectedAndALockOpensAtItsCount()
	{
		string screen = open("RoomPacks", "Coins", "3500", "RoundCount", "1");
		Assert.Contains(packs + "Science/Price: $1000", screen);
		Assert.Contains(packs + "ArtsLock/Label: UNLOCK 2 ROOMS", screen);
		Assert.Contains("Do you want to buy the SCIENCE ROOM PACK for 1000 Coins?", Play.run("click " + packs + "Science", "show"));
		Play.run("click " + dialog + "Positive");
		Assert.Equal(2500, coins);
		// These tests use three RoomPack values: 0 not owned, 2 owned and selected, and 1 owned
		// but deselected. Clicks on an owned pack flip between 1 and 2 with no dialog or charge.
		Assert.Equal(2, saved("RoomPackScience"));
		Play.run("click " + packs + "Science");
		Assert.Equal(1, saved("RoomPackScience"));
		Play.run("click " + packs + "Science");
		Assert.Equal(2, saved("RoomPackScience"));
		// The lock stays while only one pack is owned, whether that pack is selected or not.
		Assert.Contains(packs + "ArtsLock", Play.run("show"));
		// Sports takes 2000 of the 2500 left. With two packs owned, the count on the lock is
		// reached and ArtsLock goes.
		Play.run("click " + packs + "Sports", "click " + dialog + "Positive", "wait 1");
		Assert.Equal(500, coins);
		Assert.DoesNotContain(packs + "ArtsLock", Play.run("show"));

		Play.restart();
		string after = into("RoomPacks");
		// After the restart the Arts lock is still gone, the Music lock shows, and Science lists
		// no price because it is owned.
		Assert.DoesNotContain(packs + "ArtsLock", after);
		Assert.Contains(packs + "MusicLock", after);
		Assert.DoesNotContain(packs + "Science/Price", after);
		Assert.Equal(2, saved("RoomPackSports"));
	}

	[Fact]
	public void aRoomPackIsNotBoughtWhenTheDialogIsCancelledOrTheCoinsAreShort()
	{
		// 1500 coins are enough for Science at 1000 but short of the 2000 that Sports cost in the
		// test above.
		open("RoomPacks", "Coins", "1500", "RoundCount", "1");
		Play.run("click " + packs + "Science", "click " + dialog + "Negative", "wait 1");
		Assert.Equal(1500, coins);
		Assert.Equal(0, saved("RoomPackScience"));
		// A pack the coins can't pay for opens no dialog at all, while an affordable one still
		// does.
		Assert.DoesNotContain(dialog, Play.run("click " + packs + "Sports", "show"));
		Assert.Contains(dialog, Play.run("click " + packs + "Science", "show"));
	}

	[Fact]
	public void aSelectedPacksRoomComesIntoTheRoundAndADeselectedOnesDoesNot()
	{
		// Each pass boots a fresh save. With 2 the pack's room should be in the first round, and
		// with 1 it should not.
		foreach (string state in new[] { "2", "1" })
		{
			open("Play", "RoundCount", "1", "RoomPackScience", state);
			string round = Play.run(forward, "wait 5", "show");
			Assert.Equal(state == "2", round.Contains("Rooms/RoomPackScience(Clone)/"));
		}
	}
}
