/*
 * On a prop: the layer it shows on. A loaded prop stays on the layer it was made on until
 * activate moves it, with all its parts, onto its own.
 */
using UnityEngine;

public class PropLayeringObject : MonoBehaviour
{
	public int myPropLayer;

	public void activate()
	{
		foreach( Transform part in GetComponentsInChildren<Transform>( true ) )
			part.gameObject.layer = myPropLayer;
	}
}
