/*
 * Collectable sponsored audio item; Awake sets placement ID "11".
 */
using UnityEngine;

public class WatchClock : AppingtonItemAudioCollectable
{	
	void Awake()
	{
		appingtonPlacementID = "11";
	}
}
