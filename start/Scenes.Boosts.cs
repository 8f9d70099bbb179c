// The boosts part of the main scene: the boost screen's buttons, the coin-doubler trial view and the room packs
// with their locks ("NGUI Root/RoomPacks", where School_NGUI adds RoomPackView) and each pack's room, and their modules.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Adds the boost-select and free-trial modules to the Lantalin object, then builds the boost
	/// menu, the hidden coin-doubler trial view and the four room packs with their two locks under
	/// the NGUI root.
	/// </summary>
	static partial void buildBoosts(GameObject lantalin, GameObject ngui)
	{
		lantalin.AddComponent<BoostSelectModuleNGUI>();
		lantalin.AddComponent<FreeTrialDisplayModule>();

		GameObject boostsMenu = Wire.child(ngui, "BoostsMenu_NGUI");
		GameObject boostsRoot = Wire.child(boostsMenu, "Boosts");
		// The root is hidden before any button is built, so the BoostButtons added under it get no
		// Awake until it is shown, and by then their fields are set.
		boostsRoot.SetActive(false);
		Wire.set(boostsMenu.AddComponent<BoostsMenu_NGUI>(), "BoostsRoot", boostsRoot);
		// The array keeps this order: End Blast for 1000, Extra Time for 500, Extra Multiplier for
		// 750.
		Wire.set(boostsMenu.GetComponent<BoostsMenu_NGUI>(), "boostButtons", new[] {
			boostButton(boostsRoot, BoostType.EndBlast, 1000),
			boostButton(boostsRoot, BoostType.ExtraTime, 500),
			boostButton(boostsRoot, BoostType.ExtraMultiplier, 750) });

		GameObject trial = Wire.child(ngui, "CoinDoublerTrialView");
		trial.SetActive(false);
		Wire.add<UILabel>(trial, "Title").text = "COIN DOUBLER FREE THIS ROUND!";
		Wire.set(trial.AddComponent<CoinDoublerTrialView>(), "effectObject", Wire.child(trial, "Effect"));
		GameObject buy = Wire.child(trial, "CoinDoublerButton");
		Wire.add<UILabel>(buy, "Label").text = "GET IT FOR GOOD";
		// NGUI's EventDelegate names the handler by string, so renaming UI_onButtonPress breaks
		// this click without a compile error.
		buy.AddComponent<UIButton>().onClick.Add(new EventDelegate(buy.AddComponent<CoinDoublerButton>(), "UI_onButtonPress"));

		GameObject packs = Wire.child(ngui, "RoomPacks");
		roomPack(packs, "Science", 1000);
		roomPack(packs, "Sports", 2000);
		roomPack(packs, "Arts", 3000);
		roomPack(packs, "Music", 5000);
		roomPackLock(packs, "Arts", 2);
		roomPackLock(packs, "Music", 3);
	}

	/// <summary>
	/// Builds the button on a child named after the enum value, such as "ExtraTime", and scales its
	/// Icon child. Selected is white and deselected is mid grey.
	/// </summary>
	static BoostButton boostButton(GameObject parent, BoostType boost, int cost)
	{
		GameObject g = Wire.child(parent, boost.ToString());
		BoostButton button = g.AddComponent<BoostButton>();
		button.boost = boost;
		Wire.set(button, "cost", cost);
		Wire.set(button, "costLabel", Wire.add<UILabel>(g, "Cost"));
		Wire.set(button, "myRenderer", g.AddComponent<MeshRenderer>());
		Wire.set(button, "scalingTransform", Wire.child(g, "Icon").transform);
		Wire.set(button, "selectedColor", Color.white);
		Wire.set(button, "deselectedColor", new Color(0.5f, 0.5f, 0.5f));
		g.AddComponent<UIButton>().onClick.Add(new EventDelegate(button, "OnButtonPressed"));
		return button;
	}

	/// <summary>
	/// For "Science" and 1000 this gives the load name "RoomPackScience", the long name "Science
	/// room pack", the sprite "roompack_science" and an unlock price of 1000.
	/// </summary>
	static void roomPack(GameObject packs, string name, int price)
	{
		GameObject g = Wire.child(packs, name);
		RoomPackData data = new RoomPackData();
		Wire.set(data, "levelPackLoadName", "RoomPack" + name);
		Wire.set(data, "name", name);
		Wire.set(data, "longName", name + " room pack");
		Wire.set(data, "spriteName", "roompack_" + name.ToLowerInvariant());
		Wire.set(data, "unlockPrice", price);
		// The resource key is the same string as levelPackLoadName. Each lambda captures its own
		// call's name, so every pack builds its own room.
		Engine.registerResource("RoomPack" + name, () => buildRoom(new GameObject("RoomPack" + name), null));
		RoomPackToggleButton button = g.AddComponent<RoomPackToggleButton>();
		Wire.set(button, "data", data);
		Wire.set(button, "m_label", Wire.add<UILabel>(g, "Label"));
		Wire.set(button, "m_priceLabel", Wire.add<UILabel>(g, "Price"));
		UISprite background = Wire.add<UISprite>(g, "Sprite");
		Wire.set(button, "m_sprite", background);
		Wire.set(g.AddComponent<ToggleColorOnToggle>(), "colorTargets",
			new[] { new ToggleColorableGameObject(background.gameObject, Color.white, new Color(0.5f, 0.5f, 0.5f)) });
	}

	// A lock over a pack, after all the packs so that it wakes with their count known.
	static void roomPackLock(GameObject packs, string pack, int howMany)
	{
		GameObject g = Wire.child(packs, pack + "Lock");
		RoomPackLock packLock = g.AddComponent<RoomPackLock>();
		packLock.HowManyToUnlock = howMany;
		Wire.set(packLock, "label", Wire.add<UILabel>(g, "Label"));
	}
}
