// The pick-ups part: the power-up runners on the Lantalin object, the coin collector and magnet on the player
// character, the coin and power-up prefabs with their effects, the spawners on a room's spawn points and the
// pick-ups that a room holds.
using UnityEngine;

public static partial class Scenes
{
	const int COIN_VALUE = 10;
	const int DIAMOND_COINS = 50;

	// What a room holds besides its props, off the straight way to its door: prefab and room-local place.
	static readonly (string, Vector3)[] roomItems =
	{
		("Collectables/Diamond", new Vector3(7, 0, -7)),
		("Collectables/BoostGem", new Vector3(17, 0, -8)),
		("Collectables/SizeStar", new Vector3(6, 0, 7)),
		("Props/MysteryBox", new Vector3(17, 0, 8)),
	};

	static partial void buildPickups(GameObject lantalin, GameObject ngui)
	{
		lantalin.AddComponent<StarMode>();
		lantalin.AddComponent<PowerupSpeed>();
		lantalin.AddComponent<PowerupFreeze>();
		lantalin.AddComponent<Frenzy>();

		GameObject character = (GameObject)Resources.Load("Characters/PlayerCharacter");
		character.AddComponent<CoinCollector>();
		character.AddComponent<CoinMagnet>();
		character.AddComponent<CoinMagnetCoinCast>();

		Engine.registerResource("Collectables/Coin", () =>
		{
			GameObject coin = collectable<CollectableCoin>("Coin");
			Wire.set(coin.GetComponent<CollectableCoin>(), "coinValue", COIN_VALUE);
			Rigidbody body = coin.AddComponent<Rigidbody>();
			body.useGravity = false;
			body.drag = 5;
			coin.layer = 23;
			return coin;
		});
		Engine.registerResource("Collectables/Disco", () => collectable<CollectableFrenzy>("Disco"));
		Engine.registerResource("Collectables/TimeStop", () => collectable<CollectableBonusTime>("TimeStop"));
		Engine.registerResource("Collectables/PowerupSpeed", () => collectable<CollectableDoubleSpeed>("PowerupSpeed"));
		Engine.registerResource("Collectables/Diamond", () =>
		{
			GameObject diamond = collectable<CollectableDiamond>("Diamond");
			Wire.set(diamond.GetComponent<CollectableDiamond>(), "coinCount", DIAMOND_COINS);
			return diamond;
		});
		Engine.registerResource("Collectables/BoostGem", () =>
		{
			GameObject gem = collectable<CollectableBoost>("BoostGem");
			Wire.set(gem.GetComponent<CollectableBoost>(), "m_boostype", BoostType.EndBlast);
			Wire.set(gem.GetComponent<CollectableBoost>(), "m_material", new Material(Shader.Find("Diffuse")));
			return gem;
		});
		Engine.registerResource("Collectables/SizeStar", () => collectable<CollectableDoubleSize>("SizeStar"));
		Engine.registerResource("Props/MysteryBox", () =>
		{
			GameObject box = buildProp("MysteryBox", PropType.DEFAULT, new Vector3(1, 1, 1), 1, 10);
			box.AddComponent<MysteryBoxBreakEffect>();
			return box;
		});
		foreach (string effect in new[] { "T3D/CoinExplosion", "T3D/StarRain" })
			Engine.registerResource(effect, () => new GameObject(effect.Substring(4)).AddComponent<DieWithDelayComponent>().gameObject);
		foreach (string disco in new[] { "DiscoInGame", "DiscoParticles" })
			Engine.registerResource("Effects/DiscoIngame/" + disco, () => new GameObject(disco).AddComponent<ActivateOnFrenzy>().gameObject);
	}

	// A pick-up: a trigger that the player walks into, with its model.
	static GameObject collectable<T>(string name) where T : CollectableItem
	{
		GameObject item = new GameObject(name);
		BoxCollider body = item.AddComponent<BoxCollider>();
		body.isTrigger = true;
		body.center = new Vector3(0, 1, 0);
		body.size = new Vector3(1.5f, 2, 1.5f);
		Wire.add<MeshRenderer>(item, "Model");
		item.AddComponent<T>();
		return item;
	}

	// The spawn points that the world leaves in a room (its buildRoom calls this): the power-up spawner and the door coins' places.
	static void buildRoomPickups(GameObject room)
	{
		room.transform.Find("PowerupSpawnPoint").gameObject.AddComponent<PowerupSpawner>();
		foreach (string point in new[] { "CoinSpawnPoint1", "CoinSpawnPoint2" })
			room.transform.Find(point).gameObject.AddComponent<CoinSpawnPoint>();
		foreach (var item in roomItems)
			Wire.child(room, item.Item1.Substring(item.Item1.IndexOf('/') + 1), item.Item2).AddComponent<PropSpawner>().prefab = (GameObject)Resources.Load(item.Item1);
	}
}
