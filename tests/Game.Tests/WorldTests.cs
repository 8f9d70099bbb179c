// Tests of the world part: moving and smashing through the scene as the start builds it, the weapons and the rooms.
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests
{
	/// <summary>
	/// Found anew on each access, so it follows whatever player the scene holds now.
	/// </summary>
	static PlayerCharacter player { get { return Object.FindObjectOfType<PlayerCharacter>(); } }

	/// <summary>
	/// Names each prop with its position, so a prop is known by where it stands and the array
	/// length counts the props still unbroken.
	/// </summary>
	static string[] props() { return Object.FindObjectsOfType<BaseProp>().Select(p => p.name + p.transform.position).ToArray(); }

	// Into the first round, past the countdown.
	static void intoRound()
	{
		// Booting with no saved values goes straight into the first round.
		Play.boot();
		Play.run("wait 5");
	}

	[Fact]
	public void aDragOnTheLeftOfTheScreenMovesThePlayerThatWay()
	{
		intoRound();
		Vector3 start = player.transform.position;
		Play.run("drag 200 320 300 320 0.5", "wait 1");
		Assert.True(player.transform.position.x > start.x + 2);
		Assert.Equal(start.z, player.transform.position.z, 3);
		Vector3 moved = player.transform.position;
		Play.run("drag 700 320 800 320 0.5", "wait 1");
		// A drag starting at x 700 leaves the player where it was.
		Assert.Equal(moved, player.transform.position);
		Play.run("drag 200 320 200 420 0.5");
		// A drag along screen y moves the player along z.
		Assert.True(player.transform.position.z > start.z + 1);
	}

	[Fact]
	public void aSwingBreaksThePropInReachAndItsScoreIsKept()
	{
		intoRound();
		string chair = "Chair(Clone)" + new Vector3(4, 0, 2.5f);
		Assert.Contains(chair, props());
		Play.run("click NGUI Root/HitCollider", "wait 1");
		Assert.DoesNotContain(chair, props());
		Assert.Contains("Explosion(Clone)", Object.FindObjectsOfType<EffectLimiter>().Select(e => e.name));
		Play.run("wait 65");
		Assert.Contains("LastScore=10", Play.run("show"));
	}

	[Fact]
	public void aPressDuringASwingQueuesTheComboSwingAndAnotherPressStartsOver()
	{
		intoRound();
		Weapon weapon = player.GetComponentInChildren<Weapon>();
		System.Collections.Generic.List<int> started = new System.Collections.Generic.List<int>();
		weapon.AttackStarted += started.Add;
		Play.run("click NGUI Root/HitCollider", "click NGUI Root/HitCollider", "wait 1", "click NGUI Root/HitCollider", "wait 1");
		// The second press during the first swing queues swing 1, and the press after the wait
		// starts again at 0.
		Assert.Equal(new[] { 0, 1, 0 }, started);
	}

	[Fact]
	public void aNewWeaponTakesTheOldOnesPlaceInTheHandAndSwings()
	{
		intoRound();
		player.SetWeapon(WeaponType.Katana);
		Play.run("wait 0.1");
		Transform hand = player.transform.Find("Hand");
		// Only one child of Hand may stay active, and it must be the katana.
		Assert.Equal(new[] { WeaponType.Katana }, hand.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.GetComponent<Weapon>().type));
		Play.run("click NGUI Root/HitCollider", "wait 1");
		// The round starts with 12 props, so 11 means the katana swing broke one.
		Assert.Equal(11, props().Length);
	}

	[Fact]
	public void theWoodenRulerReachesTheDoorThatTheNerfBatCannotFromTheSameSpot()
	{
		foreach (WeaponType weapon in new[] { WeaponType.NerfBat, WeaponType.WoodenRuler })
		{
			Play.boot("RoundCount", "1", "weapondata", (int)weapon + ":2");
			Play.run("wait 3", "click NGUI Root/MainMenuView/Play", "wait 1", "click NGUI Root/MenuForwardButton", "wait 5");
			Play.run("drag 200 320 300 320 1.4", "tap 700 320", "wait 1");
			// After the same drag and tap, only the WoodenRuler run scores 50, so the NerfBat must
			// fall short of the door.
			Assert.Equal(weapon == WeaponType.WoodenRuler, ScoreModule.getCurrentScore() == 50);
		}
	}

	[Fact]
	public void aSwingOutOfReachBreaksNothingAndDamageFallsWithDistance()
	{
		intoRound();
		Play.run("drag 200 320 300 320 0.5", "click NGUI Root/HitCollider", "wait 1");
		// After the move, the swing reaches nothing and all 12 props remain.
		Assert.Equal(12, props().Length);
		BaseProp table = Object.FindObjectsOfType<BaseProp>().First(p => p.name == "Table(Clone)");
		DamagePoint point = new GameObject("Point").AddComponent<DamagePoint>();
		point.transform.position = table.transform.position + new Vector3(0, 0.5f, -2f);
		point.applyDamage(10, FallofType.Linear0);
		Play.run("wait 0.1");
		// With Linear0 from this offset, 10 damage leaves the table at 2.5 health. The same 10
		// with Linear50 destroys it, which Unity's overloaded == reports as null.
		Assert.Equal(2.5f, table.health, 3);
		point.applyDamage(10, FallofType.Linear50);
		Play.run("wait 0.1");
		Assert.True(table == null);
	}

	[Fact]
	public void aBrokenChairsDebrisGoesBackToThePoolAndIsUsedAgain()
	{
		intoRound();
		BaseProp[] chairs = Object.FindObjectsOfType<BaseProp>().Where(p => p.name == "Chair(Clone)").OrderBy(p => p.transform.position.x).ToArray();
		DamagePoint point = new GameObject("Point").AddComponent<DamagePoint>();
		point.transform.position = chairs[0].transform.position;
		point.applyDamage(100, FallofType.Constant);
		Play.run("wait 0.1");
		GameObject debris = GameObject.Find("Debris(Clone)");
		Play.run("wait 2");
		// Two seconds after the break the debris object is inactive, back in the pool.
		Assert.False(debris.activeSelf);
		point.transform.position = chairs[1].transform.position;
		point.applyDamage(100, FallofType.Constant);
		// This is checked with no wait, so the pooled debris is reused at once at the second
		// chair's position.
		Assert.True(debris.activeSelf);
		Assert.Equal(chairs[1].transform.position, debris.transform.position);
	}

	[Fact]
	public void breakingTheDoorLeadsIntoTheNextRoomAndANewRoundStartsAtTheFirst()
	{
		intoRound();
		int entered = -1;
		System.Action<int> onEnter = n => entered = n;
		// The handlers on these static events are removed in finally, or they would outlive this
		// test.
		Room.roomEnteredEvent += onEnter;
		try
		{
			Play.run("drag 200 320 300 320 3");
			// Dragging alone enters no room before the door is broken.
			Assert.Equal(-1, entered);
			int broken = 0;
			System.Action<NextRoomDoor> onBroken = d => broken++;
			NextRoomDoor.doorBroken += onBroken;
			Play.run("click NGUI Root/HitCollider", "wait 1", "drag 200 320 300 320 1");
			NextRoomDoor.doorBroken -= onBroken;
			Assert.Equal(1, broken);
			Assert.Equal(1, entered);
			// Entering room 1 makes room 2 the latest one built.
			Assert.Equal(2, Room.getLatestRoom().roomNumber);

			Play.run("wait 65", "click NGUI Root/MainMenuView/Play", "wait 1", "click NGUI Root/MenuForwardButton", "wait 5");
			Assert.Equal(LantalinState.Game, Play.state);
			// The first room again, entered at the spawn, and the one behind its door.
			Room[] rooms = Object.FindObjectsOfType<Room>().OrderBy(r => r.roomNumber).ToArray();
			Assert.Equal(new[] { 0, 1 }, rooms.Select(r => r.roomNumber));
			// Room 0 is back at the origin with all 12 props, so nothing broken in the last round
			// remains.
			Assert.Equal(Vector3.zero, rooms[0].transform.position);
			Assert.Equal(12, props().Length);
			Assert.Equal(new Vector3(4, 0.1f, 0), player.transform.position);
		}
		finally
		{
			Room.roomEnteredEvent -= onEnter;
		}
	}
}
