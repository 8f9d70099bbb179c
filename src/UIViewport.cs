//------------------------------------------------------------------
//					NGUI 
//					UI VIEWPORT
//  * controls a camera to render a portion of UI
//------------------------------------------------------------------
using UnityEngine;

/// <summary>
/// This script makes it easy to display 3D objects on top of the UI.
/// </summary>
[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
[RequireComponent(typeof(Camera))]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;
	
	/// <summary>
	/// Taken from this object in Start and then driven every LateUpdate.
	/// </summary>
	Camera mCam;

	/// <summary>
	/// Find the cameras we'll be working with.
	/// </summary>

	void Start()
	{
		mCam = GetComponent<Camera>();
		// Falls back to Camera.main when no source camera is assigned.
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	/// <summary>
	/// Update the camera's rectangle to be in sync with the transforms.
	/// </summary>

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			// Only topLeft's active state decides whether the camera is shown. If either marker is
			// missing, the camera's state is left untouched.
			if (topLeft.gameObject.activeInHierarchy)
			{
				// World coordinates of the transforms
				Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
				Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

				// Converts to normalized viewport space, where screen y grows upward, so br.y is
				// the bottom edge. Example: a 1000x800 screen with tl (100,600) and br (500,200)
				// gives a rect of x 0.1, y 0.25, width 0.4, height 0.5.
				Rect r = new Rect(tl.x / Screen.width, br.y / Screen.height,
					(br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);
				// Scales the view with the rect height, so fullSize 1 and height 0.5 give 0.5.
				float orthoSize = fullSize * r.height;

				// Writes only when the value has changed.
				if (r != mCam.rect) mCam.rect = r;
				if (mCam.orthographicSize != orthoSize) mCam.orthographicSize = orthoSize;
				mCam.enabled = true;
			}
			else mCam.enabled = false;
		}
	}
}
