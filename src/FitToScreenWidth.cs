/*
 * Sizes the object to the camera's visible width over divider and derives the height from aspect.
 * It uses the assigned camera, or the main one if none is set.
 */
using UnityEngine;

public class FitToScreenWidth : MonoBehaviour {
	public Camera c;
	public float divider = 1.17f;
	public float aspect = 1f;

	// Use this for initialization
	void Start(){
		if (c == null) c = Camera.main;
		Vector3 bottomLeft = c.ViewportToWorldPoint(new Vector3(0,0,0));
		Vector3 bottomRight = c.ViewportToWorldPoint(new Vector3(1,0,0));
		float width = Vector3.Distance(bottomLeft,bottomRight)/divider;
		// For example, width 8 with aspect 2 gives height 4.
		float height = width/aspect;
		transform.localScale = new Vector3(width, height, 1);
		transform.position = c.ViewportToWorldPoint(new Vector3(.5f, .5f, 450));
	}
}
