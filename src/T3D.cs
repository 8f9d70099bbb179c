/*
 * The 3D UI layer: its camera (the scene's "T3DCamera"), its prefabs by name (Resources "T3D/<name>")
 * and the touches on its buttons. update runs with the 2D touch loop: a touch is turned into a
 * TouchDataObject for the Button3D under it, and for the one it began on.
 */
using System.Collections.Generic;
using UnityEngine;

public static class T3D
{
	private const string PREFAB_FOLDER = "T3D/";
	private const string CAMERA_NAME = "T3DCamera";

	/// <summary>
	/// Cached on first find; Unity's overloaded null check makes a destroyed camera read as null,
	/// so after a scene change the next call looks up "T3DCamera" again.
	/// </summary>
	private static Camera camera;
	/// <summary>
	/// Both maps are keyed by finger id: pressedButtons holds the button the touch began on
	/// (possibly null), buttonsUnder the button it was last over; a touch's entries are removed
	/// when it ends.
	/// </summary>
	private static Dictionary<int, Button3D> pressedButtons = new Dictionary<int, Button3D>();
	private static Dictionary<int, Button3D> buttonsUnder = new Dictionary<int, Button3D>();

	public static Camera getCamera()
	{
		if( camera == null )
		{
			GameObject cameraObject = GameObject.Find( CAMERA_NAME );
			camera = cameraObject != null ? cameraObject.GetComponent<Camera>() : null;
		}
		return camera;
	}

	public static GameObject instantiate( string _name, Vector3? _position = null, Transform _parent = null )
	{
		GameObject prefab = (GameObject)Resources.Load( PREFAB_FOLDER + _name );
		// Without a position the prefab's own position is used; the rotation is always the
		// prefab's.
		GameObject instance = (GameObject)Object.Instantiate( prefab, _position ?? prefab.transform.position, prefab.transform.rotation );
		if( _parent != null )
			instance.transform.parent = _parent;
		return instance;
	}

	public static void safeDestroy( ref GameObject _object )
	{
		if( _object != null )
			Object.Destroy( _object );
		_object = null;
	}

	public static void update()
	{
		Camera cam = getCamera();
		// With no camera, or a disabled one, no touch is handled and both maps keep their entries.
		if( cam == null || !cam.enabled )
			return;

		for( int i = 0; i < TouchManager2D.touchAmount; i++ )
		{
			TouchStruct touch = TouchManager2D.touches[ i ];
			Button3D under = buttonAt( cam, touch.position );
			Button3D pressed, before;
			pressedButtons.TryGetValue( touch.fingerId, out pressed );
			buttonsUnder.TryGetValue( touch.fingerId, out before );

			switch( touch.phase )
			{
				case TouchPhase.Began:
					pressedButtons[ touch.fingerId ] = under;
					buttonsUnder[ touch.fingerId ] = under;
					send( under, TouchEventType.press, true );
					break;
				case TouchPhase.Moved:
				case TouchPhase.Stationary:
					// Roll events go out only when the button under the finger changes. For
					// example, a touch that began on A and moves onto B sends A rollOut with true,
					// then B rollIn with false.
					if( under != before )
					{
						send( before, TouchEventType.rollOut, before == pressed );
						send( under, TouchEventType.rollIn, under == pressed );
						buttonsUnder[ touch.fingerId ] = under;
					}
					break;
				// This covers Ended and Canceled. A touch that began on A and is lifted over B
				// sends B release with false, then A releaseOutside with true.
				default:
					send( under, TouchEventType.release, under == pressed );
					if( pressed != under )
						send( pressed, TouchEventType.releaseOutside, true );
					pressedButtons.Remove( touch.fingerId );
					buttonsUnder.Remove( touch.fingerId );
					break;
			}
		}
	}

	private static Button3D buttonAt( Camera _camera, Vector2 _screenPosition )
	{
		RaycastHit hit;
		// The ray stops at the far clip plane and sees only the camera's culling layers, and the
		// nearest collider must itself carry the Button3D, or no button is found.
		if( Physics.Raycast( _camera.ScreenPointToRay( _screenPosition ), out hit, _camera.farClipPlane, _camera.cullingMask ) )
			return hit.collider.GetComponent<Button3D>();
		return null;
	}

	private static void send( Button3D _button, TouchEventType _type, bool _startedInside )
	{
		// A touch over empty space, or a touch that began on none, gives a null button and sends
		// nothing.
		if( _button != null && _button.enabled )
			_button.handleTouch( new TouchDataObject( _type, _startedInside ) );
	}
}
