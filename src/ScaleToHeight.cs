/*
 * Scales the object, keeping its proportions, to the visible height of the target camera at the
 * object's distance, and centres it in that camera's view.
 */
using UnityEngine;

public class ScaleToHeight : MonoBehaviour
{
	public Camera targetCamera;

	public void scale()
	{
		float distance = targetCamera.transform.InverseTransformPoint( transform.position ).z;
		Vector3 bottom = targetCamera.ViewportToWorldPoint( new Vector3( .5f, 0, distance ) );
		Vector3 top = targetCamera.ViewportToWorldPoint( new Vector3( .5f, 1, distance ) );
		transform.localScale *= Vector3.Distance( bottom, top ) / transform.localScale.y;
		transform.position = targetCamera.ViewportToWorldPoint( new Vector3( .5f, .5f, distance ) );
	}
}
