/*
 * Debris of broken props that has served its time: it is put away, inactive, under the scene's
 * "PropBreakPool" object, and getObject hands a kept copy of a prefab out again (or makes one).
 */
using UnityEngine;

public static class PropBreakPool
{
	private const string HOLDER_NAME = "PropBreakPool";

	public static void returnToPool( GameObject _object )
	{
		_object.SetActive( false );
		_object.transform.parent = holder();
	}

	public static GameObject getObject( GameObject _prefab, Vector3 _position, Quaternion _rotation )
	{
		Transform kept = holder().Find( _prefab.name + "(Clone)" );
		if( kept == null )
			return (GameObject)Object.Instantiate( _prefab, _position, _rotation );
		kept.parent = null;
		kept.position = _position;
		kept.rotation = _rotation;
		kept.gameObject.SetActive( true );
		return kept.gameObject;
	}

	private static Transform holder()
	{
		GameObject found = GameObject.Find( HOLDER_NAME );
		return ( found != null ? found : new GameObject( HOLDER_NAME ) ).transform;
	}
}
