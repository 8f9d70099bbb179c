using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class RoomPackData
{
	public enum RoomPackState { Selected, Unlocked, Locked }
	public static int unlockedCount;
	public static event Action<int> unlockedCountChanged;
	public void loadState() { }
	public void saveState() { }
	public string getName() { return null; }
	public string getLongName() { return null; }
	public string getSpriteName() { return null; }
	public int getUnlockPrice() { return 0; }
	public RoomPackState getState() { return RoomPackState.Locked; }
	public void SetState( RoomPackState _state ) { }
}
