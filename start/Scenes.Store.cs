// The store part of the main scene: the store and ad modules, the store screen with a card a product, the speed boots
// and mega party buttons beside the coins; and the prefabs the ads load: the coin gift box, the house test ads and
// their camera (blank art).
using UnityEngine;

public static partial class Scenes
{
	static partial void buildStore(GameObject lantalin, GameObject ngui)
	{
		lantalin.AddComponent<StoreKitGoogleModule>();
		lantalin.AddComponent<AdRemovalModule>();
		lantalin.AddComponent<AdModule>();
		lantalin.AddComponent<ValvorioAppingtonModule>();

		GameObject store = Wire.child(ngui, "IAPView");
		store.SetActive(false);
		var products = new (ValvorioIAP type, string name)[] { (ValvorioIAP.CoinPack1, "1000 COINS"), (ValvorioIAP.CoinPack2, "5000 COINS"),
			(ValvorioIAP.CoinPack3, "12000 COINS"), (ValvorioIAP.CoinDoubler, "COIN DOUBLER"), (ValvorioIAP.SpeedBoots, "SPEED BOOTS"),
			(ValvorioIAP.MegaParty, "MEGA PARTY") };
		IAPCard[] cards = new IAPCard[products.Length];
		for (int i = 0; i < cards.Length; i++)
		{
			GameObject cardObject = Wire.child(store, products[i].type.ToString(), new Vector3(i % 3 * 250 - 250, i < 3 ? 100 : -100, 0));
			cards[i] = cardObject.AddComponent<IAPCard>();
			Wire.set(cards[i], "iapProductType", products[i].type);
			Wire.set(cards[i], "costLabel", Wire.add<UILabel>(cardObject, "Cost"));
			Wire.set(cards[i], "background", cardObject.AddComponent<UISprite>());
			Wire.set(cards[i], "colorBackgroundEnabled", Color.white);
			Wire.set(cards[i], "colorBackgroundDisabled", Color.grey);
			Wire.add<UILabel>(cardObject, "Name").text = products[i].name;
			cardObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(cards[i], "UI_onPressed"));
		}
		IAPView view = Wire.set(store.AddComponent<IAPView>(), "cards", cards);
		GameObject restore = Wire.child(store, "Restore", new Vector3(-200, -250, 0));
		Wire.add<UILabel>(restore, "Label").text = "RESTORE PURCHASES";
		ValvorioPEventButton restoreButton = Wire.set(restore.AddComponent<ValvorioPEventButton>(), "dispatchWhenPressed", PEvent.RestorePurchases);
		restore.AddComponent<UIButton>().onClick.Add(new EventDelegate(restoreButton, "UI_OnPress"));
		Wire.add<UIButton>(store, "Close").onClick.Add(new EventDelegate(view, "close"));

		storeBuyButton<IAPSpeedBootsButton>(ngui, new Vector3(-420, 280, 0));
		storeBuyButton<IAPMegaPartyButton>(ngui, new Vector3(-340, 280, 0));

		Engine.registerResource("Views/CoinGiftView", storeCoinGift);
		Engine.registerResource("Prefabs/Ad Camera", () =>
		{
			Camera camera = new GameObject("Ad Camera").AddComponent<Camera>();
			camera.orthographic = true;
			camera.orthographicSize = 384;
			camera.depth = 30;
			// Far above the rooms, so that nothing of them stands between this camera and the ad it centres.
			camera.transform.position = new Vector3(0, 1000, -100);
			return camera.gameObject;
		});
		Engine.registerResource("Prefabs/AppingtonTestAd", storeTestAd);
		foreach (string ad in new[] { "progressive", "walgreens", "galaxylegend", "papapear" })
			Engine.registerResource("AppingtonTestAds/" + ad, () => new Material((Shader)null) { name = ad });
	}

	// A button beside the coins that buys a store product, with its "BUY" label (hidden once bought).
	static void storeBuyButton<T>(GameObject ngui, Vector3 position) where T : MonoBehaviour
	{
		GameObject button = Wire.child(ngui, typeof(T).Name, position);
		button.SetActive(false);
		T control = button.AddComponent<T>();
		UILabel buy = Wire.add<UILabel>(button, "Buy");
		buy.text = "BUY";
		Wire.set(control, "buyLabel", buy);
		button.AddComponent<UIButton>().onClick.Add(new EventDelegate(control, "UI_onButtonPress"));
	}

	// The gift box: a tap anywhere on the view hits the box, the prize and what to do written under it.
	static GameObject storeCoinGift()
	{
		GameObject root = new GameObject("CoinGiftView");
		CoinGift_NGUI gift = root.AddComponent<CoinGift_NGUI>();
		Wire.set(gift, "rootObjectToDestroy", root);
		GameObject box = Wire.child(root, "GiftBox");
		Wire.set(gift, "giftBoxObject", box);
		Wire.set(gift, "giftBoxSprite", box.AddComponent<UISprite>());
		Wire.set(gift, "Prize_label", Wire.add<UILabel>(root, "Prize"));
		UILabel action = Wire.add<UILabel>(root, "Action");
		action.text = "TAP THE GIFT!";
		Wire.set(gift, "Action_label", action);
		root.AddComponent<UIButton>().onClick.Add(new EventDelegate(gift, "UI_GiftTap"));
		return root;
	}

	// A house ad: a flat 4:3 picture that opens the advertiser's page when touched, and its close button in the top right.
	static GameObject storeTestAd()
	{
		GameObject ad = new GameObject("AppingtonTestAd");
		ad.transform.localScale = new Vector3(4, 3, 1);
		ad.AddComponent<MeshRenderer>();
		ad.AddComponent<BoxCollider>().size = new Vector3(1, 1, 0);
		ad.AddComponent<ScaleToHeight>();
		GameObject close = Wire.child(ad, "ClosePosition", new Vector3(0.45f, 0.45f, -0.1f));
		GameObject x = Wire.child(close, "CloseX");
		x.transform.localScale = new Vector3(15, 20, 1);
		x.AddComponent<BoxCollider>();
		return ad;
	}
}
