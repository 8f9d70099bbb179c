// The shop part of the main scene: the coin wallet and its views, the menu and its buttons into the other screens, the
// shop screen (tabs, upgrade and outfit cards, the weapon view prefab), the back and forward buttons, the dialogs and
// their prefabs; School_NGUI gets its fields, the views of the other parts found under NGUI Root by type.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Adds the coin, menu and gear-shop modules and creates School_NGUI. It then builds the menu,
	/// the coin views, the back and forward buttons, the dialog prefabs, the shop tabs and cards,
	/// and the upgrade view. Last, it searches the whole NGUI tree for views the other parts built
	/// and stores them in School_NGUI's fields, so it depends on those parts having already added
	/// their objects.
	/// </summary>
	static partial void buildShop(GameObject lantalin, GameObject ngui)
	{
		lantalin.AddComponent<CoinModule>();
		lantalin.AddComponent<MenuModule>();
		lantalin.AddComponent<GearShopModule>();

		GameObject schoolObject = Wire.child(ngui, "School_NGUI");
		School_NGUI school = schoolObject.AddComponent<School_NGUI>();
		Wire.set(school, "labelColorActive", Color.white);
		Wire.set(school, "labelColorDisabled", Color.grey);

		// The menu: play, shop and the store change the screen; the daily word and the missions open their views;
		// more games asks for the house's other apps; the settings are part of it.
		GameObject menu = Wire.child(ngui, "MainMenuView");
		// Wire.set hands back the MainMenuView it was given, which is then used as a click target.
		MainMenuView menuView = Wire.set(menu.AddComponent<MainMenuView>(), "personalBestLabel", Wire.add<UILabel>(menu, "PersonalBest"));
		// Play moves the game to the BoostSelection state and Shop to the Shop state.
		Wire.set(Wire.add<ValvorioLantalinStateButton>(menu, "Play"), "goToWhenPressed", LantalinState.BoostSelection);
		Wire.set(Wire.add<ValvorioLantalinStateButton>(menu, "Shop"), "goToWhenPressed", LantalinState.Shop);
		// The daily word button calls the menu view, while the missions button calls School_NGUI.
		shopButton(Wire.child(menu, "DailyWord"), menuView, "dailyWordButtonPressed");
		shopButton(Wire.child(menu, "Missions"), school, "ShowMissions");
		IAPButton store = Wire.add<IAPButton>(menu, "Store");
		shopButton(store.gameObject, store, "UI_onPressed");
		ValvorioPEventButton moreGames = Wire.set(Wire.add<ValvorioPEventButton>(menu, "MoreGames"), "dispatchWhenPressed", PEvent.OpenMoreGames);
		shopButton(moreGames.gameObject, moreGames, "UI_OnPress");
		buildSettings(menu);

		string[] layouts = { "coinViewFull", "coinViewNoDoubler", "coinViewNoIAP" };
		foreach (string layout in layouts)
		{
			// Each layout string is also a School_NGUI field name. Dropping the first 8 characters
			// gives the object name: "coinViewFull" becomes "CoinView", "coinViewNoDoubler"
			// becomes "CoinViewNoDoubler" and "coinViewNoIAP" becomes "CoinViewNoIAP".
			GameObject coins = Wire.child(ngui, "CoinView" + layout.Substring(8).Replace("Full", ""));
			coins.SetActive(false);
			Wire.set(school, layout, Wire.set(coins.AddComponent<CoinView>(), "coinLabel", Wire.add<UILabel>(coins, "Coins")));
		}
		// The doubler goes on the full coin view that the loop above named "CoinView". Find looks
		// only at direct children, so without that object this line would throw.
		GameObject doubler = Wire.child(ngui.transform.Find("CoinView").gameObject, "CoinDoubler");
		shopButton(doubler, doubler.AddComponent<CoinDoublerButton>(), "UI_onButtonPress");

		foreach (string name in new[] { "MenuBackButton", "MenuForwardButton" })
		{
			GameObject button = Wire.child(ngui, name);
			button.SetActive(false);
			// The object name doubles as the component's type name. Type.GetType must resolve
			// "MenuBackButton" and "MenuForwardButton" to classes reachable from this assembly.
			Component control = button.AddComponent(Type.GetType(name));
			shopButton(button, (MonoBehaviour)control, "UI_onPressed");
			Wire.set(school, name == "MenuBackButton" ? "backButton" : "forwardButton", control);
		}

		Wire.add<ValvorioDialogUIRoot>(ngui, "ValvorioDialogUIRoot");
		// The arguments come in triples: child name, label field, click handler.
		Engine.registerResource("Views/ValvorioDialogUI", () => shopDialog<ValvorioDialogUI>("Positive", "positiveLabel", "UI_onPositivePress", "Negative", "negativeLabel", "UI_onNegativePress"));
		Engine.registerResource("Views/ValvorioOneButtonDialogUI", () => shopDialog<ValvorioOneButtonDialogUI>("Button", "buttonLabel", "UI_onPositivePress"));
		Engine.registerResource("Views/ValvorioInputDialogUI", () =>
		{
			GameObject dialog = shopDialog<ValvorioInputDialogUI>("Positive", "positiveLabel", "UI_onPositivePress", "Negative", "negativeLabel", "UI_onNegativePress");
			UIInput input = Wire.add<UIInput>(dialog, "Input");
			input.label = Wire.add<UILabel>(input.gameObject, "Label");
			Wire.set(dialog.GetComponent<ValvorioInputDialogUI>(), "inputField", input);
			return dialog;
		});
		Engine.registerResource("Views/ValvorioWaitDialogUI", () =>
		{
			GameObject dialog = shopDialog<ValvorioWaitDialogUI>("Button", "buttonLabel", "UI_onButtonPress");
			// The button root is the "Button" child that shopDialog created from the first triple.
			Wire.set(dialog.GetComponent<ValvorioWaitDialogUI>(), "buttonRoot", dialog.transform.Find("Button").gameObject);
			GameObject spinner = Wire.child(dialog, "Spinner");
			Wire.set(spinner.AddComponent<WaitSpinnerUI>(), "filledSprite", spinner.AddComponent<UISprite>());
			return dialog;
		});
		foreach (string effect in new[] { "BuyEffect", "BuyEffect2", "BuyEffect3" })
			Engine.registerResource("Effects/" + effect, () => new GameObject(effect).AddComponent<DestroyThisTimed>().gameObject);
		Engine.registerResource(WeaponView.PREFAB_PATH, shopWeaponView);

		// The shop screen: a tab a section, the shared title and the outfit cards; the upgrade cards are a view of their own.
		GameObject shop = Wire.child(ngui, "GearShopTabs");
		// The shop is hidden so its tabs and cards wake only when it is shown.
		shop.SetActive(false);
		GearShopTabs tabs = shop.AddComponent<GearShopTabs>();
		Wire.set(school, "gearShopTabs", tabs);
		GameObject title = Wire.child(shop, "Title");
		Wire.set(tabs, "title", Wire.set(title.AddComponent<GearShopSharedTitle>(), "label", title.AddComponent<UILabel>()));
		foreach (ShopState state in new[] { ShopState.Weapons, ShopState.Upgrades, ShopState.Accessories, ShopState.RoomPacks })
		{
			GameObject tab = Wire.child(shop, state.ToString());
			GearTabToggle toggle = tab.AddComponent<GearTabToggle>();
			Wire.set(toggle, "shopState", state);
			// Tab labels are the state names in capitals, so RoomPacks reads "ROOMPACKS".
			Wire.set(toggle, "label", shopLabel(tab, "Label", state.ToString().ToUpperInvariant()));
			Wire.set(toggle, "BG_Sprite", tab.AddComponent<UISprite>());
			Wire.set(toggle, "labelColorOn", Color.yellow);
			Wire.set(toggle, "labelColorOff", Color.white);
			Wire.set(toggle, "BGColorOn", Color.white);
			Wire.set(toggle, "BGColorOff", Color.grey);
			shopButton(tab, toggle, "UI_OnPress");
			// Only the Weapons tab is kept as the tabs' weaponsTab.
			if (state == ShopState.Weapons)
				Wire.set(tabs, "weaponsTab", toggle);
		}

		GameObject outfits = Wire.child(shop, "Outfits");
		outfits.SetActive(false);
		Wire.set(tabs, "outfitsRoot", outfits);
		foreach (CharacterOutfit outfit in Enum.GetValues(typeof(CharacterOutfit)))
		{
			// Cards are spaced 130 apart by enum value: value 0 sits at x -390, 3 at 0 and 6 at
			// 390. Cost is the value times 500, so value 0 is free and value 2 costs 1000. DEFAULT
			// is shown as "Classic".
			GameObject cardObject = Wire.child(outfits, outfit.ToString(), new Vector3((int)outfit * 130 - 390, 0, 0));
			OutfitPlayerCard_NGUI card = cardObject.AddComponent<OutfitPlayerCard_NGUI>();
			card.outfit = outfit;
			Wire.set(card, "fixedCost", (int)outfit * 500);
			Wire.set(card, "nameLabel", shopLabel(cardObject, "Name", outfit == CharacterOutfit.DEFAULT ? "Classic" : outfit.ToString()));
			Wire.set(card, "costLabel", Wire.add<UILabel>(cardObject, "Cost"));
			Wire.set(card, "CardSprite", Wire.add<UISprite>(cardObject, "Sprite"));
			Wire.set(card, "CardBG", cardObject.AddComponent<UISprite>());
			Wire.set(card, "Color_BG_Off", Color.grey);
			Wire.set(card, "Color_BG_On", Color.yellow);
			shopButton(cardObject, card, "onPressed");
		}

		GameObject upgradesObject = Wire.child(ngui, "UpgradeView");
		upgradesObject.SetActive(false);
		UpgradeView upgrades = upgradesObject.AddComponent<UpgradeView>();
		Wire.set(school, "upgradeView", upgrades);
		PowerupType[] kinds = { PowerupType.Magnet, PowerupType.Disco, PowerupType.Speed, PowerupType.Freeze };
		Wire.set(upgrades, "upgrades", kinds.Select((kind, i) =>
		{
			// Four cards 200 apart, at x -300, -100, 100 and 300. Every card gets the same five
			// level-up costs, and a description such as "Makes the Magnet power-up last longer."
			GameObject cardObject = Wire.child(upgradesObject, kind.ToString(), new Vector3(i * 200 - 300, 0, 0));
			UpgradeCard card = cardObject.AddComponent<UpgradeCard>();
			Wire.set(card, "upgradeType", kind);
			Wire.set(card, "levelUpDescription", "Makes the " + kind + " power-up last longer.");
			Wire.set(card, "costOfLevelup", new[] { 250, 500, 1000, 2000, 4000 });
			Wire.set(card, "colorTextMaxed", Color.yellow);
			Wire.set(card, "background", cardObject.AddComponent<UISprite>());
			Wire.set(card, "nameLabel", shopLabel(cardObject, "Name", kind.ToString().ToUpperInvariant()));
			Wire.set(card, "levelLabel", Wire.add<UILabel>(cardObject, "Level"));
			Wire.set(card, "costLabel", Wire.add<UILabel>(cardObject, "Cost"));
			Wire.add<PowerUpUpgradeBounce>(cardObject, "Icon");
			shopButton(cardObject, card, "UI_onPressed");
			return card;
		}).ToArray());

		// The views that the other parts built.
		string[] fields = { "missionsView", "iapView", "screenDimmer", "screenFlasher", "screenBorderFlasher", "coinDoublerTrialView",
			"shopTutorialView", "dailyWordView", "muteButtonInstance", "replayButtonInstance", "recordingToggleButtonInstance",
			"megaPartyButtonInstance", "speedBootsButtonInstance" };
		foreach (string field in fields)
		{
			// Each name must be a non-public instance field of School_NGUI. The field's declared
			// type is what the search below matches.
			Type type = typeof(School_NGUI).GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).FieldType;
			// Inactive objects are included and IsInstanceOfType accepts subclasses. The first
			// match wins, and a field with no match is left unset.
			Component view = ngui.GetComponentsInChildren<Component>(true).FirstOrDefault(c => type.IsInstanceOfType(c));
			if (view != null)
				Wire.set(school, field, view);
		}
		// The store button gets the first missions view found, or null if none exists.
		Wire.set(store, "missionsView", ngui.GetComponentsInChildren<MissionsView>(true).FirstOrDefault());
		Transform roomPacks = ngui.transform.Find("RoomPacks");
		// RoompacksRoot is set only when the boosts part has left a direct RoomPacks child.
		if (roomPacks != null)
			Wire.set(school, "RoompacksRoot", roomPacks.gameObject);
	}

	// An NGUI button whose onClick calls the method, as the inspector wires it.
	static void shopButton(GameObject button, MonoBehaviour target, string method)
	{
		// This is used for every shop button. The handler is looked up by name, so it must match a
		// method on the target.
		button.AddComponent<UIButton>().onClick.Add(new EventDelegate(target, method));
	}

	static UILabel shopLabel(GameObject parent, string name, string text)
	{
		UILabel label = Wire.add<UILabel>(parent, name);
		label.text = text;
		return label;
	}

	// A dialog prefab: title, description and its buttons, each given as (name, label field, handler).
	static GameObject shopDialog<T>(params string[] buttons) where T : MonoBehaviour
	{
		// The root is named after the dialog type, such as "ValvorioDialogUI".
		GameObject root = new GameObject(typeof(T).Name);
		T dialog = root.AddComponent<T>();
		Wire.set(dialog, "titleLabel", Wire.add<UILabel>(root, "Title"));
		Wire.set(dialog, "descriptionLabel", Wire.add<UILabel>(root, "Description"));
		// Only whole triples are read. Six strings give i = 0 and 3; with seven, the last string
		// is ignored because 6 + 2 is not below 7.
		for (int i = 0; i + 2 < buttons.Length; i += 3)
		{
			GameObject button = Wire.child(root, buttons[i]);
			Wire.set(dialog, buttons[i + 1], Wire.add<UILabel>(button, "Label"));
			shopButton(button, dialog, buttons[i + 2]);
		}
		return root;
	}

	// The weapon cards in the order they are bought, the first one owned from the start.
	static GameObject shopWeaponView()
	{
		GameObject root = new GameObject("WeaponView");
		WeaponView view = root.AddComponent<WeaponView>();
		view.bgSelected = Color.yellow;
		view.bgUnselected = Color.white;
		view.textAvailable = Color.white;
		view.textUnavailable = Color.grey;
		view.weaponSelected = Color.white;
		view.weaponAvailable = Color.white;
		view.weaponUnavailable = Color.black;
		view.weaponScaleSelected = Vector3.one * 1.2f;
		view.weaponScaleUnselected = Vector3.one;
		GameObject scroll = Wire.child(root, "Scroll");
		// The scroll panel clips to a 900 by 300 region around its centre.
		scroll.AddComponent<UIPanel>().baseClipRegion = new Vector4(0, 0, 900, 300);
		Wire.set(view, "scrollView", scroll.AddComponent<UIScrollView>());

		// Ten weapons in buying order, with costs rising from 0 for the Nerf Bat to 10000 for
		// Lightning.
		var weapons = new (WeaponType type, string name, int cost)[] {
			(WeaponType.NerfBat, "Nerf Bat", 0), (WeaponType.WoodenRuler, "Wooden Ruler", 250), (WeaponType.Broom, "Broom", 500),
			(WeaponType.HockeyStick, "Hockey Stick", 1000), (WeaponType.Bat, "Bat", 1500), (WeaponType.FireAxe, "Fire Axe", 2500),
			(WeaponType.Guitar, "Guitar", 4000), (WeaponType.Katana, "Katana", 6000), (WeaponType.Pen, "Pen", 8000),
			(WeaponType.Lightning, "Lightning", 10000) };
		var cards = new List<WeaponCard>();
		foreach (var weapon in weapons)
		{
			// Cards are spaced 180 apart from x -400, so the tenth sits at 1220, well past the
			// 900-wide clip.
			GameObject cardObject = Wire.child(scroll, weapon.type.ToString(), new Vector3(cards.Count * 180 - 400, 0, 0));
			WeaponCard card = cardObject.AddComponent<WeaponCard>();
			Wire.set(card, "weaponType", weapon.type);
			Wire.set(card, "fixedCost", weapon.cost);
			Wire.set(card, "weaponView", view);
			Wire.set(card, "nameLabel", shopLabel(cardObject, "Name", weapon.name));
			Wire.set(card, "costLabel", Wire.add<UILabel>(cardObject, "Cost"));
			Wire.set(card, "background", cardObject.AddComponent<UISprite>());
			GameObject visual = Wire.child(cardObject, "Visual");
			Wire.set(card, "weaponVisual", visual.AddComponent<MeshRenderer>());
			GameObject sweep = Wire.child(visual, "Sweep");
			Wire.set(card, "particleEffects", Wire.set(sweep.AddComponent<ParticleSweep>(), "particleObject", Wire.child(sweep, "Particles")));
			Wire.add<MarkerObject>(sweep, "Top");
			// The Top marker keeps its default position, and only Bottom is set to BOTTOM.
			Wire.set(Wire.add<MarkerObject>(sweep, "Bottom"), "position", MarkerPosition.BOTTOM);
			shopButton(cardObject, card, "UI_OnPressed");
			cards.Add(card);
		}
		// The cards are handed over as a List, in the order of the weapons table.
		Wire.set(view, "weaponCards", cards);
		return root;
	}
}
