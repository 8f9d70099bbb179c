/*
 * Drops a coin into the newest room when a door breaks, if coins are allowed. setCoinsAllowed sets
 * the flag, switches coins from mystery box breaks on or off, and subscribes or unsubscribes
 * onDoorBroken. oneTimeInitialization loads the prefab, so it must run before any door break can
 * spawn a coin.
 */
using System;
using UnityEngine;

public static class CoinSpawner
{
    const string prefabName = "Collectables/Coin";
    static UnityEngine.Object bigCoinPrefab;

    public static bool areCoinsAllowed { get; private set; }

    public static void setCoinsAllowed(bool _coinsAreAllowed)
    {
        if (_coinsAreAllowed)
        {
            areCoinsAllowed = true;

            // Big Box breaking.
            MysteryBoxBreakEffect.enableCoins();

            // Door-break.
            enableCoinSpawning();
        }
        else
        {
            // Big Box breaking.
            MysteryBoxBreakEffect.disableCoins();

            areCoinsAllowed = false;

            // Door-break.
            disableCoinSpawning();
        }
    }

    static void enableCoinSpawning()
    {
        NextRoomDoor.doorBroken -= onDoorBroken;
        // Removing first keeps the handler subscribed only once, so enabling twice never spawns
        // two coins per broken door.
        NextRoomDoor.doorBroken += onDoorBroken;
    }

    static void disableCoinSpawning()
    {
        NextRoomDoor.doorBroken -= onDoorBroken;
    }

    public static void oneTimeInitialization()
    {
        // Drops any subscription and clears the flag, so no coins spawn until
        // setCoinsAllowed(true) is called.
        NextRoomDoor.doorBroken -= onDoorBroken;
        areCoinsAllowed = false;
        bigCoinPrefab = Resources.Load(prefabName);
    }

    static void onDoorBroken(NextRoomDoor _door)
    {
        Room newRoom = Room.getLatestRoom();
        CoinSpawnPoint[] spawnPoints = newRoom.getCoinLocations();

        int roomNumber = newRoom.roomNumber;

        // Only rooms that are even but not multiples of 3 or 4 get a coin: rooms 2, 10 and 14
        // qualify, while 6 and 8 do not.
        if (roomNumber % 2 == 0 && roomNumber % 3 != 0 && roomNumber % 4 != 0)
        {
            spawnCoin(spawnPoints);
        }
    }

    static void spawnCoin(CoinSpawnPoint[] _points)
    {
        if (_points == null || _points.Length == 0)
        {
            return;
        }

        // Pick random spawn-point.
        int pointIndex = UnityEngine.Random.Range(0, _points.Length);

        spawnCoin(_points[pointIndex]);
    }

    static void spawnCoin(CoinSpawnPoint _point)
    {
        var newCoin = (GameObject) UnityEngine.Object.Instantiate(bigCoinPrefab, _point.transform.position, Quaternion.identity);
        // The coin shares the spawn point's parent rather than being left at the scene root.
        newCoin.transform.parent = _point.transform.parent;
    }
}
