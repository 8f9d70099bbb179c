// The store screen and its purchases (the billing stand-in answers unpaid unless a test sets it paid), and the ads:
// the coin gift box after a round and the house test ad that a later one brings.
using System;
using UnityEngine;
using Xunit;

public class StoreTests
{
	/// <summary>
	/// Every product on the store screen, in the order that clickProducts taps them.
	/// </summary>
	static readonly string[] products = { "CoinPack1", "CoinPack2", "CoinPack3", "CoinDoubler", "SpeedBoots", "MegaParty" };

	static void openStore()
	{
		Play.boot("RoundCount", "1", "Coins", "100");
		Play.run("wait 3", "click NGUI Root/MainMenuView/Store");
	}

	/// <summary>
	/// Runs the given steps with Billing answering paid. The finally block turns paid off and
	/// clears Billing.owned, so even a failing step leaves no purchase for the next test.
	/// </summary>
	static void paid(Action _play)
	{
		Billing.paid = true;
		try { _play(); }
		finally { Billing.paid = false; Billing.owned.Clear(); }
	}

	static void clickProducts()
	{
		foreach (string product in products)
			Play.run("click NGUI Root/IAPView/" + product);
	}

	[Fact]
	public void theStoreListsThePricesAndAnUnpaidPurchaseOrRestoreGrantsNothing()
	{
		openStore();
		string screen = Play.run("show");
		Assert.Equal(LantalinState.IAPStore, Play.state);
		Assert.Contains("label NGUI Root/IAPView/CoinPack1/Cost: $0.99", screen);
		Assert.Contains("label NGUI Root/IAPView/CoinDoubler/Cost: $1.99", screen);
		clickProducts();
		Play.run("click NGUI Root/IAPView/Restore");
		screen = Play.run("show");
		Assert.Contains("coins: 100\n", screen);
		Assert.Contains("label NGUI Root/CoinView/Coins: 100", screen);
		// Since the purchases were unpaid, none of the product flags may be saved.
		foreach (string flag in new[] { "Coindoubler=", "wsm=", "frzb=", "adsRemoved=" })
			Assert.DoesNotContain(flag, screen);
		Play.run("key Escape", "wait 1");
		Assert.Equal(LantalinState.Menu, Play.state);
	}

	[Fact]
	public void aPaidPurchaseGrantsWhatTheProductGivesAndRemovesAds()
	{
		openStore();
		paid(clickProducts);
		string screen = Play.run("show");
		// The 100 coins from boot plus every coin pack make 18100, so the packs give 18000 between
		// them. The coin label is then found under CoinViewNoDoubler, and with ads removed the ad
		// manager reports Fail.
		Assert.Contains("coins: 18100\n", screen);
		Assert.Contains("label NGUI Root/CoinViewNoDoubler/Coins: 18100", screen);
		foreach (string flag in new[] { "Coindoubler=1", "wsm=1", "frzb=1", "adsRemoved=1" })
			Assert.Contains(flag, screen);
		Assert.Equal(AdDisplayResult.Fail, ValvorioAdManager.show(AdPlacement.CoinGuy, AdDisplayResult.IncentivizedShown));
	}

	[Fact]
	public void aRestoreOnAnotherDeviceGivesBackTheProductsButNotTheCoins()
	{
		paid(() =>
		{
			openStore();
			Play.run("click NGUI Root/IAPView/CoinPack1", "click NGUI Root/IAPView/SpeedBoots");
			// Booting again resets the saved values, while Billing.owned still holds the
			// purchases, so the restore starts from fresh saves.
			openStore();
			Play.run("click NGUI Root/IAPView/Restore");
		});
		string screen = Play.run("show");
		// The coins stay at the booted 100, because the restore does not repeat a coin pack.
		Assert.Contains("coins: 100\n", screen);
		Assert.Contains("wsm=1", screen);
		Assert.DoesNotContain("frzb=", screen);
	}

	[Fact]
	public void afterARoundTheGiftBoxOpensAfterItsTapsAndPaysItsCoins()
	{
		Play.boot("RoundCount", "1", "Coins", "100");
		// wait 85 lets the round run out, so the game returns to the menu with the gift box.
		Play.run("wait 3", "click NGUI Root/MainMenuView/Play", "wait 1", "click NGUI Root/MenuForwardButton", "wait 85");
		Assert.Equal(LantalinState.Menu, Play.state);
		Assert.Contains("label CoinGiftView(Clone)/Action: TAP THE GIFT!", Play.run("wait 2", "show"));
		for (int i = 0; i < 5; i++)
			Play.run("click CoinGiftView(Clone)");
		string screen = Play.run("show");
		// Takes the text after the Prize label up to the end of its line; for example, "Prize:
		// $35" gives 35. The next assert checks that this amount was added to the 100 coins.
		int prize = int.Parse(screen.Split("CoinGiftView(Clone)/Prize: $")[1].Split('\n')[0]);
		Assert.InRange(prize, 20, 50);
		Assert.Contains("coins: " + (100 + prize) + "\n", screen);
		Play.run("wait 1", "click CoinGiftView(Clone)", "wait 1");
		Assert.Null(GameObject.Find("CoinGiftView(Clone)"));
	}

	// Rounds until the house ad that a gift box brings is up (the first gift box caches it, the next shows it).
	static GameObject playUntilTheHouseAd()
	{
		// Plays at most three rounds with up to six taps each. Both loops stop as soon as the ad
		// object exists, and the method returns null if it never appears.
		for (int round = 0; round < 3 && GameObject.Find("AppingtonTestAd(Clone)") == null; round++)
		{
			Play.run("click NGUI Root/MainMenuView/Play", "wait 1", "click NGUI Root/MenuForwardButton", "wait 85");
			for (int tap = 0; tap < 6 && GameObject.Find("AppingtonTestAd(Clone)") == null; tap++)
				Play.run("click CoinGiftView(Clone)", "wait 1");
		}
		return GameObject.Find("AppingtonTestAd(Clone)");
	}

	[Fact]
	public void theHouseAdClosesWithItsXOpensWithItsPictureAndMutesWithoutTouchingTheSoundSetting()
	{
		Play.boot("RoundCount", "1", "Coins", "100");
		// The count of opened URLs is taken first, so that only URLs opened by this test are
		// counted.
		int urls = Application.openedURLs.Count;
		Assert.NotNull(playUntilTheHouseAd());
		// While the ad is up the volume is 0 but AudioMute stays 0, and closing the ad brings the
		// volume back to 1.
		Assert.Equal(0f, AudioController.globalVolume);
		Assert.Contains("AudioMute=0", Play.run("show"));
		Play.run("tap 864 608", "wait 1");
		Assert.Null(GameObject.Find("AppingtonTestAd(Clone)"));
		Assert.Equal(urls, Application.openedURLs.Count);
		Assert.Equal(1f, AudioController.globalVolume);

		Assert.NotNull(playUntilTheHouseAd());
		Play.run("tap 480 320", "wait 1");
		Assert.Equal(urls + 1, Application.openedURLs.Count);
	}
}
