/*
 * Collectable sponsored audio item; Awake sets placement ID "9".
 */
using UnityEngine;

public class CoffeePot : AppingtonItemAudioCollectable
{	
	void Awake()
	{
		appingtonPlacementID = "9";
	}
}
