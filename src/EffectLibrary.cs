/*
 * Effect prefabs by name (Resources "Effects/<name>"), made where they are wanted. Effects carry an
 * EffectLimiter that counts them; an effect that is not forced is skipped while too many are alive.
 */
using UnityEngine;

public static class EffectLibrary
{
	private const string PREFAB_FOLDER = "Effects/";
	private const int MAX_EFFECTS = 12;

	public static int effectCount;

	public static GameObject getObject( string _name, Vector3 _position, bool _forced = false )
	{
		return getObject( _name, _position, Quaternion.identity, _forced );
	}

	public static GameObject getObject( string _name, Vector3 _position, Quaternion _rotation, bool _forced = false )
	{
		if( !_forced && effectCount >= MAX_EFFECTS )
			return null;
		return (GameObject)Object.Instantiate( Resources.Load( PREFAB_FOLDER + _name ), _position, _rotation );
	}

	public static void CreateExplosion( Vector3 _position )
	{
		getObject( "Explosion", _position );
	}

	public static void CreateSmoke( Vector3 _position )
	{
		getObject( "Smoke", _position );
	}
}
