// Tests of the pickups part: coins, the magnet and the power-ups in a round, through the scene as the start builds it.
using System.Linq;
using UnityEngine;
using Xunit;

public class PickupsTests
{
	/// <summary>
	/// The player is looked up again on each access, since every boot builds a new scene.
	/// </summary>
	static Transform player { get { return Object.FindObjectOfType<PlayerCharacter>().transform; } }

	// A first start plays a round at once; after the countdown the player stands in the first room.
	static void startRound(params string[] _saved)
	{
		Play.boot(_saved);
		Play.run("wait 5");
	}

	static GameObject drop(string _prefab, Vector3 _offset)
	{
		// Spawns the Resources prefab at the given offset from where the player stands now.
		return (GameObject)Object.Instantiate(Resources.Load(_prefab), player.position + _offset, Quaternion.identity);
	}

	// Rooms are made by entering the latest one, until the rule holds for the newest.
	static Room makeRoomsUntil(System.Func<int, bool> _rule)
	{
		// The do/while enters at least once, even when the latest room already fits the rule.
		do
			Room.getLatestRoom().enter();
		while (!_rule(Room.getLatestRoom().roomNumber));
		// The short wait lets the new room's contents appear before the caller searches them.
		Play.run("wait 0.1");
		return Room.getLatestRoom();
	}

	static float walk()
	{
		float x = player.position.x;
		// Drags 100 px to the right over 0.4 s; the distance gained along x serves as the player's
		// speed.
		Play.run("drag 300 320 400 320 0.4");
		return player.position.x - x;
	}

	[Fact]
	public void aBrokenDoorLeavesACoinThatPaysIntoTheRoundAndTheWalletDoubledWithTheCoinDoubler()
	{
		startRound();
		for (int i = 0; i < 2; i++)
		{
			// The rule wants an even room number that divides by neither 3 nor 4, such as 2 or 10,
			// and rejects 4 or 6.
			Room room = makeRoomsUntil(n => n % 2 == 0 && n % 3 != 0 && n % 4 != 0);
			Object.FindObjectOfType<NextRoomDoor>().die();
			CollectableCoin coin = room.GetComponentInChildren<CollectableCoin>();
			Assert.NotNull(coin);
			player.position = coin.transform.position;
			Play.run("wait 0.5");
			Assert.True(coin == null);
			// The doubler is turned on only after the first coin, so 30 is the first coin's 10
			// plus the second coin's doubled 20.
			SaveManager.saveValue("Coindoubler", true);
		}
		Assert.Equal(30, SaveManager.loadValueInt("LastCoins"));
		Assert.Equal(30, SaveManager.loadValueInt("Coins"));
	}

	[Fact]
	public void theMagnetPullsInCoinsWithinItsRadiusThatGrowsWithItsLevel()
	{
		startRound("PowMagnet", "2");
		// At PowMagnet 2, a coin 7.5 units away is pulled in and one 8.5 units away is not; the
		// one coin collected pays 10.
		GameObject near = drop("Collectables/Coin", new Vector3(0, 0, 7.5f));
		GameObject far = drop("Collectables/Coin", new Vector3(0, 0, -8.5f));
		Play.run("wait 3");
		Assert.True(near == null);
		Assert.False(far == null);
		Assert.Equal(10, SaveManager.loadValueInt("Coins"));
	}

	[Fact]
	public void aMagnetPulledCoinBesideAWalkingPlayerIsBroughtIn()
	{
		startRound();
		// With no magnet level saved, a coin 4 units to the side is still brought in while the
		// player walks.
		GameObject coin = drop("Collectables/Coin", new Vector3(0, 0, 4));
		Play.run("drag 300 320 400 320 1", "wait 1");
		Assert.True(coin == null);
	}

	[Fact]
	public void aRoomHoldsADiamondABoostGemASizeStarAndAMysteryBoxEachWithItsEffect()
	{
		// With bEndTotal 1 the end blast would not be free, so its FREE label at the end comes
		// from what this room gave.
		Play.boot("RoundCount", "1", "bEndTotal", "1");
		Play.run("wait 3", "click NGUI Root/MainMenuView/Play", "wait 1", "click NGUI Root/MenuForwardButton", "wait 5");
		Transform room = Room.getLatestRoom().transform;
		foreach (string item in new[] { "Diamond", "BoostGem", "SizeStar" })
		{
			// Each item is collected by moving the player onto its first child and waiting.
			player.position = room.Find(item).GetChild(0).position;
			Play.run("wait 0.5");
		}
		Assert.Equal(50, SaveManager.loadValueInt("LastCoins"));
		Assert.Equal(1.5f, player.localScale.x, 1);
		// A bare DamagePoint breaks the box where it stands, and the box leaves a coin in the
		// room.
		DamagePoint point = new GameObject("Point").AddComponent<DamagePoint>();
		point.transform.position = room.Find("MysteryBox").position;
		point.applyDamage(10, FallofType.Constant);
		Play.run("wait 0.1");
		Assert.NotNull(room.GetComponentInChildren<CollectableCoin>());
		Assert.Contains("EndBlast/Cost: FREE", Play.run("wait 70", "click NGUI Root/MainMenuView/Play", "wait 1", "show"));
	}

	[Fact]
	public void everyThirdRoomOffersAPowerUp()
	{
		startRound();
		for (int i = 0; i < 3; i++)
		{
			Room.getLatestRoom().enter();
			SpawnQueue.Clear(); // the daily word's letter waits in the same queue and would come first
			Play.run("wait 0.1");
			Room room = Room.getLatestRoom();
			// Only rooms whose number divides by 3 hold a PowerUpItem as a direct child.
			Assert.Equal(room.roomNumber % 3 == 0, room.GetComponentsInChildren<PowerUpItem>().Any(p => p.transform.parent == room.transform));
		}
	}

	[Fact]
	public void theEnergyDrinkSpeedsThePlayerUpForItsTime()
	{
		startRound();
		float normal = walk();
		drop("Collectables/PowerupSpeed", Vector3.zero);
		Play.run("wait 1");
		// The walk is 1.5 times normal while the drink works, and back to normal 6 s later.
		Assert.Equal(normal * 1.5f, walk(), 1);
		Play.run("wait 6");
		Assert.Equal(normal, walk(), 1);
	}

	[Fact]
	public void theDiscoBallStartsAFrenzyForItsTimeWithTheMegaPartysLightsWhenBought()
	{
		// With frzb saved as 1, the disco lights come with the frenzy and exist only during its 9
		// s.
		startRound("frzb", "1");
		Assert.Null(GameObject.Find("DiscoInGame(Clone)"));
		drop("Collectables/Disco", Vector3.zero);
		Play.run("wait 1");
		Assert.True(Frenzy.isInFrenzy());
		Assert.NotNull(GameObject.Find("DiscoInGame(Clone)"));
		Play.run("wait 9");
		Assert.False(Frenzy.isInFrenzy());
		Assert.Null(GameObject.Find("DiscoInGame(Clone)"));
	}

	[Fact]
	public void theTimestopFreezesTheRoundTimerAndTheOtherPowerUpsForItsTime()
	{
		startRound();
		// StarMode grows the player to a scale of 1.5. The time stop holds that effect and the
		// round timer, so 13 s later the player is still large and after 50 s more it has worn
		// off.
		StarMode.StartPowerUp();
		drop("Collectables/TimeStop", Vector3.zero);
		Play.run("wait 13");
		Assert.Equal(1.5f, player.localScale.x, 1);
		Play.run("wait 50");
		Assert.Equal(1f, player.localScale.x, 1);
		// 68 s after the start is past a normal round, so the timer was held; 6 s more end the
		// round.
		Assert.Equal(LantalinState.Game, Play.state);
		Play.run("wait 6");
		Assert.NotEqual(LantalinState.Game, Play.state);
	}
}
