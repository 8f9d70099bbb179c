using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ValvorioHiScoreEntry
{
	public int scoreOrder;
	public string scoreValueString;
	public Texture2D profileImage;
	public string userNickname;
	public event Action<ValvorioHiScoreEntry> scoreUpdatedEvent;
	public event Action<ValvorioHiScoreEntry> imageUpdatedEvent;
}
