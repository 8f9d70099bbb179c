/*
 * Extension methods on GameObject.
 */
using UnityEngine;

public static class GameObjectExtensions
{
	// Shows the texture on the object's renderer.
	public static void setTexture( this GameObject _object, Texture2D _texture )
	{
		Renderer renderer = _object.GetComponent<Renderer>();
		if( renderer != null )
			renderer.material.mainTexture = _texture;
	}
}
