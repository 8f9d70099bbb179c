/*
 * Increments EffectLibrary.effectCount on Awake and decrements it on destruction, counting live
 * effect instances.
 */
using UnityEngine;

public class EffectLimiter : MonoBehaviour 
{

	void Awake ()
	{
		EffectLibrary.effectCount++;
	}

	void OnDestroy ()
	{
		EffectLibrary.effectCount--;
	}


}
