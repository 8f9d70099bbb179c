/*
 * The on-screen joystick: a touch that begins on the left half of the screen holds it, and while the
 * finger is down its offset from where it began (up to RADIUS pixels, as -1..1 on x and y) goes out
 * through joystickMove; lifting the finger sends joystickReleased. A locked joystick takes no touch.
 */
using System;
using System.Collections;
using UnityEngine;

public class SimpleJoystick : MonoBehaviour
{
	private const float RADIUS = 80f;
	private const float DEAD_ZONE = 0.1f;

	public event Action<Vector3> joystickMove;
	public event Action joystickReleased;

	private int fingerId = -1;
	private Vector2 origin;
	private bool locked;

	public static SimpleJoystick createController()
	{
		return new GameObject( "SimpleJoystick" ).AddComponent<SimpleJoystick>();
	}

	void Update()
	{
		if( !Lantalin.updateTouches )
			return;
		if( fingerId >= 0 && TouchManager2D.getTouchIdWithFingerId( fingerId ) < 0 )
			release();
		for( int i = 0; i < TouchManager2D.touchAmount; i++ )
		{
			TouchStruct touch = TouchManager2D.touches[ i ];
			if( fingerId < 0 && !locked && touch.phase == TouchPhase.Began && touch.position.x < Screen.width / 2f )
			{
				fingerId = touch.fingerId;
				origin = touch.position;
			}
			if( touch.fingerId != fingerId )
				continue;
			if( touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled )
				release();
			else
			{
				Vector2 offset = ( touch.position - origin ) / Mathf.Max( RADIUS, ( touch.position - origin ).magnitude );
				if( offset.magnitude > DEAD_ZONE && joystickMove != null )
					joystickMove( new Vector3( offset.x, offset.y, 0f ) );
			}
		}
	}

	private void release()
	{
		fingerId = -1;
		if( joystickReleased != null )
			joystickReleased();
	}

	public void destroy()
	{
		Destroy( gameObject );
	}

	public void lockController()
	{
		locked = true;
		if( fingerId >= 0 )
			release();
	}

	public void unLockController()
	{
		locked = false;
	}

	public void startAttention()
	{
		Hashtable args = new Hashtable();
		args.Add( "scale", Vector3.one * 1.3f );
		args.Add( "time", 0.45f );
		args.Add( "looptype", iTween.LoopType.pingPong );
		args.Add( "name", "attention" );
		iTween.ScaleTo( gameObject, args );
	}

	public void stopAttention()
	{
		iTween.Stop( gameObject, "attention" );
		transform.localScale = Vector3.one;
	}
}
