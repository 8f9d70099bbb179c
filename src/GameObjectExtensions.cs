using UnityEngine;

public static class GameObjectExtensions
{
	public static void setTexture( this GameObject _object, Texture2D _texture )
	{
	}
}
