/*
 * Death effect that spawns Feather half a unit up at the object's x and z, facing upward.
 */
using UnityEngine;

public class FeatherDeath : AbstractDeath {

	public override void die()
	{
		EffectLibrary.getObject("Feather", new Vector3(transform.position.x, 0.5f, transform.position.z), Quaternion.LookRotation(Vector3.up));
	}
}
