/*
 * Scales the object to the main camera's visible width and height, each divided by divider, then
 * centres it 450 units in front of the camera.
 */
using UnityEngine;

public class FitToScreen : MonoBehaviour {
	public float divider = 1.17f;

	// Use this for initialization
	void Start(){
		Camera c = Camera.main;
		Vector3 bottomLeft = c.ViewportToWorldPoint(new Vector3(0,0,0));
		Vector3 bottomRight = c.ViewportToWorldPoint(new Vector3(1,0,0));
		Vector3 upperLeft = c.ViewportToWorldPoint(new Vector3(0,1,0));
		// For example, a view 10 units wide gives 10/1.17, about 8.55.
		float width = Vector3.Distance(bottomLeft,bottomRight)/divider;
		float height = Vector3.Distance(bottomLeft, upperLeft)/divider;
		transform.localScale = new Vector3(width, height, 1);
		transform.position = c.ViewportToWorldPoint(new Vector3(.5f, .5f, 450));
	}
}
