/*
 * The root of a room. Rooms are numbered in the order they are made during a round, starting from
 * 0 when the scene is prepared for a new round; the latest one is where the player spawns and where
 * a broken door's coins land. Entering a room raises its own event and the static one with its
 * number.
 */
using System;
using UnityEngine;

public class Room : MonoBehaviour
{
	public static event Action<int> roomEnteredEvent;
	public event Action thisRoomEnteredEvent;

	private static Room latestRoom;
	private static int roomsMade;

	public int roomNumber { get; private set; }

	void Awake()
	{
		roomNumber = roomsMade++;
		latestRoom = this;
	}

	void OnPrepareScene()
	{
		roomsMade = 0;
	}

	public static Room getLatestRoom()
	{
		return latestRoom;
	}

	public CoinSpawnPoint[] getCoinLocations()
	{
		return GetComponentsInChildren<CoinSpawnPoint>();
	}

	public void enter()
	{
		if( thisRoomEnteredEvent != null )
			thisRoomEnteredEvent();
		if( roomEnteredEvent != null )
			roomEnteredEvent( roomNumber );
	}
}
