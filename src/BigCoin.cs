/*
 * Collectable sponsored audio item; Awake sets placement ID "6".
 */
using UnityEngine;

public class BigCoin : AppingtonItemAudioCollectable
{	
	void Awake()
	{
		appingtonPlacementID = "6";
	}
}
