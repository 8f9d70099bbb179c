// The coin wallet, the shop screen (weapons, upgrades, outfits) with its confirmation dialogs, and the back key.
using UnityEngine;
using Xunit;

public class ShopTests
{
	/// <summary>
	/// These paths are joined with a child name to find one control in the dialog, the weapon list
	/// or the outfit tab.
	/// </summary>
	const string dialog = "NGUI Root/ValvorioDialogUIRoot/ValvorioDialogUI(Clone)/";
	const string weapons = "NGUI Root/WeaponView(Clone)/Scroll/";
	const string outfits = "NGUI Root/GearShopTabs/Outfits/";

	static void toShop(string coins)
	{
		Play.boot("RoundCount", "1", "Coins", coins);
		Play.run("wait 3", "click NGUI Root/MainMenuView/Shop");
		Assert.Equal(LantalinState.Shop, Play.state);
	}

	/// <summary>
	/// Returns the text of the UILabel at the path, or null when nothing is there; the tests use
	/// null to check that a dialog is closed.
	/// </summary>
	static string label(string path)
	{
		GameObject found = GameObject.Find(path);
		return found == null ? null : found.GetComponent<UILabel>().text;
	}

	/// <summary>
	/// Reads the wallet straight from the save, so it shows what was stored rather than what is
	/// displayed.
	/// </summary>
	static int coins { get { return SaveManager.loadValueInt("Coins"); } }

	[Fact]
	public void aWeaponIsBoughtAfterConfirmationKeptAfterARestartAndAnOwnedOneCanBeSelected()
	{
		toShop("3000");
		Play.run("click " + weapons + "WoodenRuler");
		Assert.Equal("Buy for 250 Coins?", label(dialog + "Title"));
		// Opening the dialog alone spends nothing; 3000 - 250 = 2750 happens only after Positive.
		Assert.Equal(3000, coins);
		Play.run("click " + dialog + "Positive");
		Assert.Equal(2750, coins);
		Assert.Equal("2750", label("NGUI Root/CoinView/Coins"));
		Assert.Equal("SELECTED", label(weapons + "WoodenRuler/Cost"));

		Play.restart();
		Play.run("wait 3", "click NGUI Root/MainMenuView/Shop");
		Assert.Equal(WeaponType.WoodenRuler, WeaponData.currentWeapon);
		Assert.Equal("SELECTED", label(weapons + "WoodenRuler/Cost"));
		Assert.Equal("$500", label(weapons + "Broom/Cost"));
		// An owned weapon is selected at once with no dialog, and the selection is saved in the
		// weapondata value.
		Play.run("click " + weapons + "NerfBat");
		Assert.Null(label(dialog + "Title"));
		Assert.Equal("SELECTED", label(weapons + "NerfBat/Cost"));
		Assert.Contains("weapondata=" + (int)WeaponType.NerfBat + ":2", Play.run("show"));
		Assert.Equal(2750, coins);
	}

	[Fact]
	public void anUpgradeLevelIsBoughtAfterConfirmation()
	{
		toShop("1000");
		Play.run("click NGUI Root/GearShopTabs/Upgrades", "click NGUI Root/UpgradeView/Speed");
		Assert.Equal("UPGRADE SPEED FOR 250 COINS?", label(dialog + "Title"));
		Play.run("click " + dialog + "Positive");
		Assert.Equal(750, coins);
		Assert.Equal(1, SaveManager.loadValueInt(DataKeys.UPGRADE_SPEED));
		Assert.Equal("LEVEL 1/5", label("NGUI Root/UpgradeView/Speed/Level"));
		// After one level the label reads 1/5 and the price of the next level rises from 250 to
		// 500.
		Assert.Equal("$500", label("NGUI Root/UpgradeView/Speed/Cost"));
	}

	[Fact]
	public void anOutfitIsBoughtAndWornAndTheDefaultOneCanBeWornAgain()
	{
		toShop("1000");
		Play.run("click NGUI Root/GearShopTabs/Accessories", "click " + outfits + "Nerd", "click " + dialog + "Positive");
		// 1000 - 500 = 500 shows the Nerd outfit cost 500, and buying it also puts it on.
		Assert.Equal(500, coins);
		Assert.True(PlayerOutfit.isOutfitUnlocked(CharacterOutfit.Nerd));
		Assert.False(PlayerOutfit.isOutfitUnlocked(CharacterOutfit.Jock));
		Assert.Equal(CharacterOutfit.Nerd, PlayerOutfit.getCurrentOutfit());
		// The default outfit is worn again without a dialog or any cost.
		Play.run("click " + outfits + "DEFAULT");
		Assert.Equal(CharacterOutfit.DEFAULT, PlayerOutfit.getCurrentOutfit());
		Assert.Null(label(dialog + "Title"));
		Assert.Equal(500, coins);
	}

	[Fact]
	public void withTooFewCoinsNothingIsOfferedAndTheCoinsStay()
	{
		toShop("200");
		Play.run("click " + weapons + "WoodenRuler");
		// Short of coins, the tab title shows a notice in place of a dialog. Two seconds later it
		// reads ACCESSORIES, the last tab clicked.
		Assert.Equal("NOT ENOUGH COINS", label("NGUI Root/GearShopTabs/Title"));
		Play.run("click NGUI Root/GearShopTabs/Upgrades", "click NGUI Root/UpgradeView/Magnet",
			"click NGUI Root/GearShopTabs/Accessories", "click " + outfits + "Nerd");
		Assert.Null(label(dialog + "Title"));
		Assert.Equal(200, coins);
		Assert.Equal(WeaponType.NerfBat, WeaponData.currentWeapon);
		Assert.False(PlayerOutfit.isOutfitUnlocked(CharacterOutfit.Nerd));
		Play.run("wait 2");
		Assert.Equal("ACCESSORIES", label("NGUI Root/GearShopTabs/Title"));
	}

	[Fact]
	public void theBackKeyClosesTheDialogThenLeavesTheShopThenAsksToQuitAndCancelsThat()
	{
		toShop("3000");
		// Escape with the dialog open closes it without buying and stays in the shop. Each further
		// Escape steps back: from the shop to the menu, from the menu to the quit dialog, and from
		// that dialog to the menu.
		Play.run("click " + weapons + "WoodenRuler", "key Escape", "wait 1");
		Assert.Null(label(dialog + "Title"));
		Assert.Equal(LantalinState.Shop, Play.state);
		Assert.Equal(3000, coins);
		Play.run("key Escape", "wait 1");
		Assert.Equal(LantalinState.Menu, Play.state);
		Play.run("key Escape", "wait 1");
		Assert.Equal(LantalinState.QuitConfirmation, Play.state);
		Assert.Equal("QUIT?", label(dialog + "Title"));
		Play.run("key Escape", "wait 1");
		Assert.Equal(LantalinState.Menu, Play.state);
		Assert.Null(label(dialog + "Title"));
		Assert.False(Application.quitRequested);
	}

	[Fact]
	public void theQuitDialogQuitsOnYesAndTheShopsBackButtonLeadsToTheMenu()
	{
		toShop("0");
		Play.run("click NGUI Root/MenuBackButton");
		Assert.Equal(LantalinState.Menu, Play.state);
		Play.run("key Escape", "wait 1", "click " + dialog + "Positive");
		Assert.True(Application.quitRequested);
		// quitRequested is static and is reset here so that later tests start with it false.
		Application.quitRequested = false;
	}

	[Fact]
	public void coinsEarnedInARoundAreCountedApartAndSpendingArrivesNegative()
	{
		Play.boot("RoundCount", "1", "Coins", "100", "LastCoins", "40");
		Play.run("wait 3");
		// Only the first event carries true, and only it is added to LastCoins: 40 + 10 = 50. The
		// wallet takes all three: 100 + 10 + 5 - 30 = 85.
		Lantalin.dispatchEvent(new CoinPEventObject(PEvent.CoinsReceived, 10, true));
		Lantalin.dispatchEvent(new CoinPEventObject(PEvent.CoinsReceived, 5));
		Lantalin.dispatchEvent(new CoinPEventObject(PEvent.CoinsReceived, -30));
		Assert.Equal(85, coins);
		Assert.Equal(50, SaveManager.loadValueInt("LastCoins"));
		Assert.Equal("85", label("NGUI Root/CoinView/Coins"));
	}
}
