using UnityEngine;

public class ExplosiveDeath: AbstractDeath{
		
	public override void die()
	{
		Vector3 temporaryPosition = new Vector3(transform.position.x, 0.2f, transform.position.z);
		
		EffectLibrary.CreateExplosion(temporaryPosition);
	}
}
