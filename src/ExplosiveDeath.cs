/*
 * Death effect that spawns an explosion at the object's x and z, near the ground.
 */
using UnityEngine;

public class ExplosiveDeath: AbstractDeath{
		
	public override void die()
	{
		EffectLibrary.CreateExplosion(new Vector3(transform.position.x, 0.2f, transform.position.z));
	}
}
