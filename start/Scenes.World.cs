// The world part: the attack control under NGUI Root and the player character prefab (main scene); the game scene's
// rooms with their walls, props, door and spawn points, the camera point, the game camera and the loader that brings
// in the first room's props. A room is 20 x 20 along +x; its door leads to the next one, 21 further on.
using UnityEngine;

public static partial class Scenes
{
	// Props of a room: prefab and room-local place (the first stands in front of the player at the spawn).
	static readonly (string, Vector3)[] roomProps =
	{
		("Props/Chair", new Vector3(4, 0, 2.5f)),
		("Props/Table", new Vector3(10, 0, 6)),
		("Props/Chair", new Vector3(12, 0, -6)),
		("Props/Table", new Vector3(16, 0, 5)),
	};

	// Each weapon's swing, dearer ones hitting harder and further: its damage (the combo's second swing does half as
	// much again), how far ahead of the hand its damage point is and that point's radius. The first stands in for the default.
	static readonly (WeaponType, int, float, float)[] weaponAttacks =
	{
		(WeaponType.NerfBat, 10, 1.5f, 2f),
		(WeaponType.WoodenRuler, 12, 2f, 2.25f),
		(WeaponType.Broom, 14, 2.25f, 2.25f),
		(WeaponType.HockeyStick, 16, 2.5f, 2.25f),
		(WeaponType.Bat, 18, 2.5f, 2.5f),
		(WeaponType.FireAxe, 22, 2.75f, 2.5f),
		(WeaponType.Guitar, 26, 3f, 2.5f),
		(WeaponType.Katana, 30, 3f, 2.75f),
		(WeaponType.Pen, 35, 3.25f, 2.75f),
		(WeaponType.Lightning, 40, 3.5f, 3f),
	};

	static partial void buildPlayer(GameObject lantalin, GameObject ngui)
	{
		// The attack control takes taps on the right half of the screen as NGUI's camera sees it (a UI layer trigger).
		GameObject hit = Wire.child(ngui, "HitCollider");
		hit.layer = 5;
		BoxCollider area = hit.AddComponent<BoxCollider>();
		area.isTrigger = true;
		area.center = new Vector3(0.75f, 0, 0);
		area.size = new Vector3(1.5f, 2, 1);
		hit.AddComponent<HitCollider>();
		Engine.registerResource("Characters/PlayerCharacter", buildCharacter);
	}

	static Object buildCharacter()
	{
		GameObject c = new GameObject("PlayerCharacter");
		CharacterController body = c.AddComponent<CharacterController>();
		body.center = new Vector3(0, 1, 0);
		Animation animation = c.AddComponent<Animation>();
		animation.clips = new[] { clip("idle", 1), clip("walk", 1), clip("swing", 0.4f), clip("swing2", 0.4f) };
		c.AddComponent<PlayerSpeed>();
		Wire.set(c.AddComponent<PlayerMovement>(), "movingSpeed", 13f);
		c.AddComponent<PlayerAnimations>();
		c.AddComponent<PlayerCharacter>();
		c.AddComponent<PlayerSprint>();

		// The hand holds a model of each weapon; the front of the character is its +x.
		GameObject hand = Wire.child(c, "Hand", new Vector3(0, 1, 0));
		Weapon[] weapons = new Weapon[weaponAttacks.Length];
		for (int i = 0; i < weapons.Length; i++)
		{
			(WeaponType type, int damage, float reach, float radius) = weaponAttacks[i];
			GameObject model = Wire.child(hand, type.ToString());
			DamagePoint point = Wire.add<DamagePoint>(model, "DamagePoint");
			point.transform.localPosition = new Vector3(reach, 0, 0);
			point.radius = radius;
			point.gameObject.AddComponent<AfterBlastCameraShake>();
			// A swing and the combo's second swing, which follows when the attack is pressed during the first.
			Attack swing = new Attack { animationFrame = 6, animation = animation.clips[2], damagePoint = point, damage = damage, damagaFallofType = FallofType.Linear50 };
			Attack second = new Attack { animationFrame = 6, animation = animation.clips[3], damagePoint = point, damage = damage * 3 / 2, damagaFallofType = FallofType.Linear50 };
			weapons[i] = model.AddComponent<Weapon>();
			weapons[i].type = type;
			Wire.set(weapons[i], "attacks", new[] { swing, second });
			model.SetActive(false);
		}
		Wire.set(hand.AddComponent<PlayerWeaponSelector>(), "weapons", weapons);
		return c;
	}

	static AnimationClip clip(string name, float length)
	{
		return new AnimationClip { name = name, length = length };
	}

	static partial void buildWorld(GameObject world)
	{
		Engine.registerResource("Props/Chair", () => buildProp("Chair", PropType.Chair, new Vector3(1, 1, 1), 1, 10));
		Engine.registerResource("Props/Table", () => buildProp("Table", PropType.Table, new Vector3(2, 1, 1), 5, 20));
		Engine.registerResource("Effects/Explosion", buildEffect);
		Engine.registerResource("Breaks/Debris", buildDebris);
		Engine.registerResource(Room.ROOM_PREFAB, () => buildRoom(new GameObject("Room"), null));

		// The player's moves are turned by this point's rotation about y (0: right on the stick is +x).
		GameObject cameraPoint = Wire.root("-CameraPointPlayer");
		cameraPoint.SetActive(true);

		GameObject cam = Wire.child(world, "GameCamera", new Vector3(10, 25, -20));
		cam.transform.rotation = Quaternion.Euler(50, 0, 0);
		cam.AddComponent<Camera>();
		cam.AddComponent<GameCamera>();
		cam.AddComponent<CameraShake>();

		BoxCollider backWall = Wire.add<BoxCollider>(world, "BackWall");
		backWall.center = new Vector3(-0.5f, 1, 0);
		backWall.size = new Vector3(1, 2, 20);

		GameObject loaderObject = Wire.child(world, "MasterLoader");
		PrefabLoader loader = loaderObject.AddComponent<PrefabLoader>();
		buildRoom(Wire.child(world, "Room"), loader);
		MasterLoader master = loaderObject.AddComponent<MasterLoader>();
		master.setLoaders(new[] { loader });
		master.setAdditionalActivations(new GameObject[0]);
	}

	// A room: the floor (a trigger that the player enters), side walls, the front wall with the door in it, the spawn
	// points and the props; with a loader, the props are marks that it loads, else they are made when the room wakes.
	static GameObject buildRoom(GameObject room, PrefabLoader loader)
	{
		BoxCollider floor = room.AddComponent<BoxCollider>();
		floor.isTrigger = true;
		floor.center = new Vector3(10, 1, 0);
		floor.size = new Vector3(20, 2, 20);
		Wire.set(room.AddComponent<Room>(), "nextRoomPoint", Wire.child(room, "NextRoomPoint", new Vector3(21, 0, 0)).transform);

		wall(room, new Vector3(10, 1, -10.5f), new Vector3(20, 2, 1));
		wall(room, new Vector3(10, 1, 10.5f), new Vector3(20, 2, 1));
		wall(room, new Vector3(20.5f, 1, -6), new Vector3(1, 2, 8));
		wall(room, new Vector3(20.5f, 1, 6), new Vector3(1, 2, 8));

		GameObject door = Wire.child(room, "Door", new Vector3(20.5f, 0, 0));
		BoxCollider doorBody = door.AddComponent<BoxCollider>();
		doorBody.center = new Vector3(0, 1, 0);
		doorBody.size = new Vector3(1, 2, 4);
		door.AddComponent<BaseProp>().score = 50;
		door.AddComponent<NextRoomDoor>();
		door.AddComponent<PropTypeComponent>().myType = PropType.RoomDoor;

		Wire.child(room, "PlayerSpawnPoint", new Vector3(4, 0, 0)).AddComponent<PlayerSpawnPoint>();
		// Named spawn points that the pickups part fills (a PowerupSpawner and CoinSpawnPoints) in buildRoomPickups.
		Wire.child(room, "PowerupSpawnPoint", new Vector3(10, 0, 0));
		Wire.child(room, "CoinSpawnPoint1", new Vector3(8, 0, -4));
		Wire.child(room, "CoinSpawnPoint2", new Vector3(14, 0, 3));
		buildRoomPickups(room);
		buildChalkboard(room, GameObjectLiitutauluNGUI.ContenSelection.tips, new Vector3(10, 1.5f, 10));

		PrefabTransform[] marks = new PrefabTransform[roomProps.Length];
		for (int i = 0; i < roomProps.Length; i++)
		{
			GameObject prefab = (GameObject)Resources.Load(roomProps[i].Item1);
			GameObject place = Wire.child(room, prefab.name + i, roomProps[i].Item2);
			if (loader == null)
				Wire.set(place.AddComponent<PropSpawner>(), "prefab", prefab);
			else
				(marks[i] = place.AddComponent<PrefabTransform>()).setPrefabLink(prefab);
		}
		if (loader != null)
		{
			marks[0].isTutorialTargetable = true;
			loader.setPrefabTransformArray(marks);
		}
		return room;
	}

	static void wall(GameObject room, Vector3 center, Vector3 size)
	{
		BoxCollider wall = Wire.add<BoxCollider>(room, "Wall");
		wall.center = center;
		wall.size = size;
	}

	// A prop that breaks at one hit or more, scoring as it does, with a blast (a chair leaves debris).
	static GameObject buildProp(string name, PropType type, Vector3 size, float health, int score)
	{
		GameObject prop = new GameObject(name);
		BoxCollider body = prop.AddComponent<BoxCollider>();
		body.center = new Vector3(0, size.y / 2, 0);
		body.size = size;
		BaseProp baseProp = prop.AddComponent<BaseProp>();
		baseProp.health = health;
		baseProp.score = score;
		prop.AddComponent<PropTypeComponent>().myType = type;
		prop.AddComponent<PropLayeringObject>();
		prop.AddComponent<ExplosiveDeath>();
		if (type == PropType.Chair)
			baseProp.debris = (GameObject)Resources.Load("Breaks/Debris");
		return prop;
	}

	// The pieces a chair breaks into, put back in the pool after a while or when a round begins.
	static GameObject buildDebris()
	{
		GameObject debris = new GameObject("Debris");
		debris.AddComponent<ReturnToPoolTimed>().returnTime = 2;
		debris.AddComponent<ReturnToPoolOnPrepareScene>();
		return debris;
	}

	static GameObject buildEffect()
	{
		GameObject effect = new GameObject("Explosion");
		effect.AddComponent<EffectLimiter>();
		effect.AddComponent<DieWithDelayComponent>().dieDelay = 1f;
		return effect;
	}
}
