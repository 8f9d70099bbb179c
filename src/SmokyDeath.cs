/*
 * Death effect that spawns smoke three units up at the object's x and z.
 */
using UnityEngine;

public class SmokyDeath: AbstractDeath{
	
	public override void die()
	{	
		EffectLibrary.CreateSmoke(new Vector3(transform.position.x,3f, transform.position.z));
	}
}
