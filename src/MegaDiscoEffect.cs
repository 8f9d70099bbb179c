/*
 * Instantiates the disco effect prefabs once, only when a saved bool is set; unload clears the
 * flag so a later check can load them again.
 */
using UnityEngine;

public class MegaDiscoEffect : MonoBehaviour
{
	const string path = "Effects/DiscoIngame/";

	//This one instantiates all Disco effects.
	static bool initialized = false;
	public static void checkIfNeeded()
	{
		if(SaveManager.loadValueBool("frzb") && !initialized)
		{
			ResourcesHelper.LoadAndInstantiate(path + "DiscoInGame");
			// The particle prefab loads only on devices above performance tier 1.
			if(TheDevice.performanceTier > 1)
			{
				ResourcesHelper.LoadAndInstantiate(path + "DiscoParticles");
			}
			initialized = true;
		}
	}

	public static void unload()
	{
		initialized = false;
	}
}
