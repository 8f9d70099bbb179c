using UnityEngine;

public class SmokyDeath: AbstractDeath{
	
	public override void die()
	{	
		var temporaryPosition = new Vector3(transform.position.x,3f, transform.position.z);
		EffectLibrary.CreateSmoke(temporaryPosition);
	}
}
