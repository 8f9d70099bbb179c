/*
 * The camera that looks at the rooms; others reach it through cam.
 */
using UnityEngine;

public class GameCamera : MonoBehaviour
{
	public static Camera cam;

	void Awake()
	{
		cam = GetComponent<Camera>();
	}

	void OnDestroy()
	{
		if( cam == GetComponent<Camera>() )
			cam = null;
	}
}
