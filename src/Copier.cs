/*
 * Killable sponsored audio item; Awake sets its placement ID "4".
 */
using UnityEngine;

public class Copier : AppingtonItemAudioKillable
{	
	void Awake()
	{
		appingtonPlacementID = "4";
	}
}
