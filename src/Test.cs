/*
 * Tints the main camera to trace its lifecycle: grey at Awake, green 0.2 seconds later, and red
 * when the component is disabled or destroyed.
 */
using UnityEngine;
using System.Collections;

public class Test : MonoBehaviour
{
	void Awake()
	{
		StartCoroutine( delayingCoroutine() );
	}

	IEnumerator delayingCoroutine()
	{
		// A solid-colour clear is needed for the background colour to show.
		Camera.main.clearFlags = CameraClearFlags.Color;
		Camera.main.backgroundColor = Color.grey;
		yield return new WaitForSeconds( 0.2f );
		Camera.main.backgroundColor = Color.green;
	}

	void OnDisable()
	{
		Camera.main.backgroundColor = Color.red;
	}

	void OnDestroy()
	{
		Camera.main.backgroundColor = Color.red;
	}
}
