/*
 * The root of a room. Rooms are numbered in the order they are made during a round: the scene's
 * first room is 0 and each next one is one more; when the scene is prepared for a new round the
 * first room is made again. The latest one is where the player spawns and where a broken door's
 * coins land. The player stepping onto its floor (a trigger) enters it: its own event and the static
 * one with its number go out, and the next room is made behind its door. The rooms are made in turn
 * from the default room and the room of each selected room pack (loaded by the pack's load name).
 */
using System;
using System.Linq;
using UnityEngine;

public class Room : MonoBehaviour
{
	public const string ROOM_PREFAB = "Rooms/Room";

	public static event Action<int> roomEnteredEvent;
	public event Action thisRoomEnteredEvent;

	private static Room latestRoom;

	[SerializeField] private Transform nextRoomPoint;
	private bool entered;

	public int roomNumber { get; private set; }

	void Awake()
	{
		latestRoom = this;
	}

	// A new round: every room of the last one goes, and the first is made again where it was (once,
	// however often the round is prepared before the room has gone). A first room that nobody has
	// entered yet stays.
	void OnPrepareScene()
	{
		if( roomNumber == 0 && !entered )
			return;
		if( roomNumber == 0 )
			makeRoom( transform.position, transform.rotation, transform.parent, 0 );
		roomNumber = -1;
		Destroy( gameObject );
	}

	private static void makeRoom( Vector3 _position, Quaternion _rotation, Transform _parent, int _roomNumber )
	{
		string[] rooms = new[] { ROOM_PREFAB }.Concat( RoomPackData.getSelectedLoadNames() ).ToArray();
		GameObject room = (GameObject)Instantiate( Resources.Load( rooms[ _roomNumber % rooms.Length ] ), _position, _rotation );
		room.transform.parent = _parent;
		room.GetComponent<Room>().roomNumber = _roomNumber;
	}

	public static Room getLatestRoom()
	{
		return latestRoom;
	}

	public CoinSpawnPoint[] getCoinLocations()
	{
		return GetComponentsInChildren<CoinSpawnPoint>();
	}

	void OnTriggerEnter( Collider _other )
	{
		if( !entered && _other.GetComponent<PlayerCharacter>() != null )
			enter();
	}

	public void enter()
	{
		entered = true;
		if( nextRoomPoint != null )
			makeRoom( nextRoomPoint.position, nextRoomPoint.rotation, transform.parent, roomNumber + 1 );
		if( thisRoomEnteredEvent != null )
			thisRoomEnteredEvent();
		if( roomEnteredEvent != null )
			roomEnteredEvent( roomNumber );
	}
}
