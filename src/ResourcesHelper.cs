/*
 * Loading from Resources, with the instantiating and component lookups the views and effects need.
 */
using UnityEngine;

public static class ResourcesHelper
{
	public static T Load<T>( string _path ) where T : Object
	{
		return Resources.Load<T>( _path );
	}

	/// <summary>
	/// The path must name a GameObject prefab, or the cast or the instantiation fails.
	/// </summary>
	public static GameObject LoadAndInstantiate( string _path )
	{
		return (GameObject)Object.Instantiate( Resources.Load( _path ) );
	}

	public static GameObject LoadAndInstantiate( string _path, Vector3 _position, Quaternion _rotation )
	{
		return (GameObject)Object.Instantiate( Resources.Load( _path ), _position, _rotation );
	}

	/// <summary>
	/// Makes a scene copy first; LoadPrefabComponent below returns the component on the prefab
	/// asset itself, with no copy made.
	/// </summary>
	public static T InstantiateGetComponent<T>( string _path ) where T : Component
	{
		return LoadAndInstantiate( _path ).GetComponent<T>();
	}

	public static T LoadPrefabComponent<T>( string _path ) where T : Component
	{
		return Load<GameObject>( _path ).GetComponent<T>();
	}
}
