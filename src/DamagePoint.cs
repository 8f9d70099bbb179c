/*
 * The point where an attack hits: every prop within its radius takes the attack's damage, less with
 * distance by the attack's falloff; a prop whose health runs out breaks (each of its deaths dies).
 * ApplyingDamage tells the effects on this point (after-blasts, camera shake) that it hits.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DamagePoint : MonoBehaviour
{
	public event Action ApplyingDamage;

	public float radius = 2f;

	public void applyDamage( int _damage, FallofType _fallof )
	{
		if( ApplyingDamage != null )
			ApplyingDamage();

		List<BaseProp> hit = new List<BaseProp>();
		foreach( Collider collider in Physics.OverlapSphere( transform.position, radius ) )
		{
			BaseProp prop = collider.GetComponentInParent<BaseProp>();
			if( prop == null || prop.health <= 0f || hit.Contains( prop ) )
				continue;
			hit.Add( prop );
			float closeness = 1f - Mathf.Clamp01( Mathf.Sqrt( collider.bounds.SqrDistance( transform.position ) ) / radius );
			prop.health -= Fallof.getFallOffToValue( _fallof, closeness, _damage );
			if( prop.health <= 0f )
				breakProp( prop.gameObject );
		}
	}

	private static void breakProp( GameObject _prop )
	{
		foreach( AbstractDeath death in _prop.GetComponents<AbstractDeath>() )
			death.die();
		if( _prop.transform.parent != null )
			_prop.transform.parent.SendMessage( "propDestroyed", SendMessageOptions.DontRequireReceiver );
		Destroy( _prop );
	}
}
