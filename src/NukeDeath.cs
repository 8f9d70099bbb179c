/*
 * Death effect that spawns Nuke2 at the object's x and z, keeping its rotation.
 */
using UnityEngine;

public class NukeDeath : AbstractDeath {
	
	public override void die()
	{	
		EffectLibrary.getObject("Nuke2", new Vector3(transform.position.x, 0.5f, transform.position.z), transform.rotation);
	}
}
