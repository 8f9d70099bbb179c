/*
 * Static show and hide set isShown and toggle the registered instance's GameObject, so Awake must
 * have run first.
 */
using UnityEngine;

public class ScreenDimmer : MonoBehaviour
{
	public static bool 			isShown { get; private set; }
	public static ScreenDimmer	instance;


	private void Awake ()
	{
		instance = this;
	}

	private void OnDestroy ()
	{
		instance = null;
	}


	public static void show ()
	{
		isShown = true;
		instance.gameObject.SetActive (true);
	}

	public static void hide ()
	{
		isShown = false;
		instance.gameObject.SetActive (false);
	}
}
