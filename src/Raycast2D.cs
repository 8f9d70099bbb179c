/*
 * While the left mouse button is held, converts the pointer to world space through the assigned
 * camera. It then tests a 2D circle of radius 1 at that point against the camera's culling layers.
 */
using UnityEngine;

public class Raycast2D : MonoBehaviour
{
	[SerializeField]
	private Camera castCamera;
	
	// Update is called once per frame
	void Update () 
	{
		if( Input.GetMouseButton (0) ) 
		{
			Vector3 mousePosition = castCamera.ScreenToWorldPoint( Input.mousePosition );
			log( mousePosition );
		}
	}

	private void log( Vector3 point ) 
	{
		Vector2 point2 = new Vector2( point.x, point.y );
		// Only colliders whose z depth lies between 0 and 11 are matched.
		Collider2D collider = Physics2D.OverlapCircle( point2, 1f, castCamera.cullingMask, 0f, 11f );
	}
}
