/*
 * A component whose destroy callback does nothing.
 */
using UnityEngine;

public class logOnDestroy : MonoBehaviour 
{

	void OnDestroy()
	{
	}
}
