// A room pack of the room pack screen: its names, sprite and price as the scene sets them, and its state, saved
// under its load name whenever it is set, numbered as T3DToggleRoomPackButton saved it (0 locked, 1 unlocked, 2 selected).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[Serializable]
public class RoomPackData
{
	public enum RoomPackState { Selected, Unlocked, Locked }

	// The packs that are not locked, counted over the last known state of each pack by load name.
	public static int unlockedCount;
	public static event Action<int> unlockedCountChanged;
	private static Dictionary<string, RoomPackState> knownStates = new Dictionary<string, RoomPackState>();

	[SerializeField] private string levelPackLoadName;
	[SerializeField] private string name;
	[SerializeField] private string longName;
	[SerializeField] private string spriteName;
	[SerializeField] private int unlockPrice;
	private RoomPackState state = RoomPackState.Locked;

	// The load names of the selected packs, whose rooms come into the rounds.
	public static string[] getSelectedLoadNames()
	{
		return knownStates.Where( s => s.Value == RoomPackState.Selected ).Select( s => s.Key ).ToArray();
	}

	public void loadState()
	{
		setState( (RoomPackState)( (int)RoomPackState.Locked - SaveManager.loadValueInt( levelPackLoadName ) ) );
	}

	public void saveState()
	{
		SaveManager.saveValue( levelPackLoadName, (int)RoomPackState.Locked - (int)state );
	}

	public string getName() { return name; }
	public string getLongName() { return longName; }
	public string getSpriteName() { return spriteName; }
	public int getUnlockPrice() { return unlockPrice; }
	public RoomPackState getState() { return state; }

	public void SetState( RoomPackState _state )
	{
		setState( _state );
		saveState();
	}

	private void setState( RoomPackState _state )
	{
		state = _state;
		knownStates[ levelPackLoadName ] = _state;
		int count = knownStates.Values.Count( s => s != RoomPackState.Locked );
		if( count == unlockedCount )
			return;
		unlockedCount = count;
		if( unlockedCountChanged != null )
			unlockedCountChanged( count );
	}
}
