using UnityEngine;

/// <summary>
/// Touch manager2d.
/// Intended for android and touch devices, however old-school mouse touches
/// are supported for PC -mode.
/// </summary>
public class TouchManager2D
{
	public static int touchAmount;

	public static TouchStruct[] touches = new TouchStruct[10];

	// for mouse simulation in emulator
	public static Vector2 mouseOldPos;

	/// <summary>
	/// This function runs through all pressed touches 
	/// and adds them to "touches" -array. Updates also touchAmount field 
	/// so that it always has current amount.
	/// Remember to call this function before using any touches (there's nothing else to call anyway).
	/// </summary>
	public static void update()
	{
		// no touches by default...
		// zero this also before detection because we have inputs on android while generating input on PC
		touchAmount = 0;

		// touch devices
		if (Application.platform == RuntimePlatform.IPhonePlayer || 
		    Application.platform == RuntimePlatform.Android)
		{
			// Iterate all touches (up to 10 on modern devices) and add them to array
			int count = Input.touchCount;
			
			for (int a = 0; a < count; a++)
			{
				Touch t = Input.GetTouch( a );
				
				// this is required as some iOS versions want to clear the
				// "delta" values at slow framerate (10fps etc.)
				Vector2 d = t.deltaPosition;
				
				float dt = t.deltaTime;
				
				if( dt != 0f )
				{
					d *= Time.deltaTime / dt;
				}
				
				addTouch( t.position, d, t.fingerId, t.phase );
			} // ~ for (int a=0; ...
		} 
		else
		{ // if not ios or android
			// Mouse -version for PCs
			// NOTICE: We may need to add up to 10 mouse clicks to detect double-clicks etc.
			// but is it worth it? (we're using max two-finger-touches in Lantalin, so at the moment
			// there would be no use at all!)
			Vector2 mousePos = new Vector2( Input.mousePosition.x, Input.mousePosition.y );

			if( Input.GetMouseButtonDown( 0 ) )
			{ // last parameter is always phase
				addTouch( Input.mousePosition, Vector3.zero, 0, TouchPhase.Began );
			}
			else if( Input.GetMouseButtonUp( 0 ) )
			{
				addTouch( Input.mousePosition, mousePos - mouseOldPos, 0, TouchPhase.Ended );
			}
			// NOTICE: TouchPhase.Moved event should be restricted so that it
			// won't generate similar events every frame (the mouse has not really
			// been moved)
			else if( Input.GetMouseButton( 0 ) )
			{
				Vector3 res = mousePos - mouseOldPos;
				
				if( res != Vector3.zero )
				{
					addTouch( mousePos, res, 0, TouchPhase.Moved );
				}
				else
				{
					addTouch( mousePos, res, 0, TouchPhase.Stationary );
				}
			} // ~ else if
			
			mouseOldPos = mousePos;
		} // ~ else (!android || !ios)
	} // ~ function
	
	/// <summary>
	/// Adds the touch to touches array. DOES NOT CHECK IF THERE'S ENOUGH SPACE FOR THE TOUCH.
	/// USE ONLY IN update() AND getFreeTouchId() FUNCTIONS.
	/// </summary>
	/// <param name='pos'>
	/// Current position of the touch in 2d space
	/// </param>
	/// <param name='deltaPos'>
	/// The change in x and y positions of the touch.
	/// </param>
	/// <param name='fingerId'>
	/// Finger id the touch is made from
	/// </param>
	/// <param name='phase'>
	/// Phase of the touch (Began, Moved, Ended, yada yada)
	/// </param>
	private static void addTouch(Vector2 pos, Vector2 deltaPos, int fingerId, TouchPhase phase)
	{
		int index = getFreeTouchId();
		
		if( index >= 0 )
		{
			touches[index].position = pos;
			touches[index].deltaPosition = deltaPos;
			touches[index].fingerId = fingerId;
			touches[index].phase = phase;
			touches[index].wasConsumed = false;
			
			touchAmount++;
		}
	}
	
	/// <summary>
	/// Function checks if there still is free place for touches. If there is, it
	/// returns index of the touch we may set.
	/// </summary>
	/// <returns>
	/// Index of free touch
	/// Or -1 = no touches free
	/// </returns>
	private static int getFreeTouchId()
	{
		if( touchAmount < touches.Length )
			return touchAmount;
		
		return -1;
	}
	
	public static int getFirstTouchId(TouchPhase phase)
	{
		for(int i=0; i < touchAmount; ++i)
		{
			if(touches[i].phase == phase)
				return i;
		}
		
		return -1;
	}
	
	public static int getTouchIdWithFingerId(int fingerId)
	{
		for(int i=0; i < touchAmount; ++i)
		{
			if(touches[i].fingerId == fingerId)
				return i;
		}
		
		return -1;
	}
	
	public static bool isAnyTouchInsideWithPhase(TouchPhase phase, float x,float y,float width,float height)
	{
		// this is bumpier using foreach
		for(int i=0; i < touchAmount; ++i)
		{
			if(touches[i].phase == phase)
			{
				float px = touches[i].position.x;
				float py = touches[i].position.y;
				
				if(px>x && px<x+width && py>y && py<y+height)
				{
					return true;
				}
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Returns true if any touch is currently inside given area defined by x, y and radius of circle. Very fast.
	/// You don't have to set touchId, since we can return as soon as touch is found.
	/// </summary>
	/// <returns><c>true</c>, if any touch inside with phase was ised, <c>false</c> otherwise.</returns>
	/// <param name="phase">Phase of the touch. (Began, Moved, Ended, etc.) Use TouchPhase -enum.</param>
	/// <param name="x">X (X coordinate of circle's origo (pivot))</param>
	/// <param name="y">Y (Y coordinate of circle's origo)</param>
	/// <param name="radius">Radius of circle</param>
	public static bool isAnyTouchInsideWithPhase(TouchPhase phase, float x, float y, float radius)
	{
		for(int i=0; i < touchAmount; ++i)
		{
			if(touches[i].phase == phase)
			{
				// x distance of the point from circle's pivot
				float pointX = touches[i].position.x - x;
				// y distance of the point from circle's pivot
				float pointY = touches[i].position.y - y;

				// squared distance to point (x, y) from the circle's pivot
				float pointDist = pointX * pointX + pointY * pointY;
				
				// if the point's distance is inside the circle (point is inside the circle)
				if(pointDist < radius * radius)
				{
					return true;
				}
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Determines if is specified touch inside the specified position with radius;
	/// </summary>
	/// <returns><c>true</c> if this specified touch is inside the specified position with radius;</returns>
	/// <c>false</c> otherwise.
	public static bool isTouchInside(int touchId, Vector2 position, float radius)
	{
		// distance of the position and touch
		Vector2 dist = touches[touchId].position - position;
		
		// pseudo-length	
		float length = dist.x * dist.x + dist.y * dist.y;
		
		// if the point (the touch) lies inside the circle
		if(length < radius * radius)
		{
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Determines if the given touch is inside the specified rect
	/// </summary>
	/// <returns><c>true</c> if this specified touch is inside the specified position with dimensions;</returns>
	/// <c>false</c> otherwise.
	public static bool isTouchInside(int touchId, Vector2 position, Vector2 dimensions)
	{
		// offset the position by half of the dimensions as the position is the centre of the rect
		position.x -= dimensions.x * 0.5f;
		position.y -= dimensions.y * 0.5f;
		
		Vector2 pos = touches[touchId].position;
		
		if(pos.x > position.x && pos.x < position.x+dimensions.x &&
		   pos.y > position.y && pos.y < position.y+dimensions.y)
		{
			return true;
		}
		
		return false;
	}
}
