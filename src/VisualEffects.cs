/*
 * Registry holding one shared OneShotExplosion per OneShotEffectType. Awake instantiates each
 * effect's prefab from Resources under this object, and the static Create methods fire the
 * registered instance. The static dictionary and camera are set only between Awake and OnDestroy.
 */
using UnityEngine;
using System.Collections.Generic;

public class VisualEffects : MonoBehaviour 
{
	private string path = "VisualEffects/Prefabs/";
	
	public enum OneShotEffectType
	{
		xploTransition,
		weaponStars
	}

	public void Awake()
	{
		bool effectsLowQuallity = false;

		t2d = GameObject.Find( "ScreenEffectCamera" ).GetComponent<Camera>();

		oneShots = new Dictionary<OneShotEffectType, OneShotExplosion>();
		
		foreach( OneShotEffectType _oneShotType in System.Enum.GetValues(typeof(OneShotEffectType)))
		{
			GameObject gameObject = null;
			
			if( effectsLowQuallity )
			{	
				string resource = path + _oneShotType + "_low";
				gameObject = (GameObject)Instantiate( Resources.Load( resource ));
			}
			else
			{
				// The path is the folder plus the enum name, e.g.
				// VisualEffects/Prefabs/weaponStars.
				string resource = path + _oneShotType;
				gameObject = (GameObject)Instantiate( Resources.Load( resource ));
			}

			OneShotExplosion script = null;
			
			if( gameObject != null )
			{
				gameObject.transform.parent = transform;
				script = gameObject.GetComponent<OneShotExplosion>();
			}
			
			if( script != null )
			{
				oneShots.Add( _oneShotType, script );
			}
		}
	}
    
	public static void CreateT2DEffect(OneShotEffectType _effect, Vector2 _screenCoordinates)
	{
		// Viewport coordinates run 0 to 1 across the screen effect camera, so (0.5, 0.5) becomes
		// the world point at its centre, at depth 0.
		Vector3 position = t2d.ViewportToWorldPoint(new Vector3(_screenCoordinates.x, _screenCoordinates.y, 0f )) ;
		CreateEffect(_effect, position);
	}

	public static void CreateEffect(OneShotEffectType _effect, Vector3 position)
	{
		// Types without a registered instance are ignored; with one instance per type, a second
		// call moves and refires it.
		if(oneShots.ContainsKey(_effect))
		{
			oneShots[_effect].Activate(position);
		}
	}

	public static void CreateEffect(OneShotEffectType _effect, Vector3 _position, float _delay)
	{
		if( oneShots.ContainsKey( _effect ) )
		{
			oneShots[ _effect ].Activate( _position, _delay );
		}
	}

	private void OnDestroy()
	{
		oneShots = null;
		t2d = null;
	}

	static Camera t2d;
	
	public static Dictionary<OneShotEffectType, OneShotExplosion> oneShots;

}
