/*
 * Collectable sponsored audio item; Awake sets placement ID "10".
 */
using UnityEngine;

public class BigMushroom : AppingtonItemAudioCollectable
{	
	void Awake()
	{
		appingtonPlacementID = "10";
	}
}
