/*
 * Killable sponsored audio item; Awake sets its placement ID "7".
 */
using UnityEngine;

public class FireExtinguisher : AppingtonItemAudioKillable
{	
	void Awake()
	{
		appingtonPlacementID = "7";
	}
}
