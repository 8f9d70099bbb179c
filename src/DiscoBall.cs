/*
 * Collectable sponsored audio item; Awake sets placement ID "8".
 */
using UnityEngine;

public class DiscoBall : AppingtonItemAudioCollectable
{	
	void Awake()
	{
		appingtonPlacementID = "8";
	}
}
