/*
 * The forward button of the screens between the menu and a round. The screen that shows it
 * listens to pressedEvent; simulatePress presses it from code. School_NGUI holds the instance.
 * A new scene's button starts with no listeners, as HitCollider does.
 */
using System;
using UnityEngine;

public class MenuForwardButton : MonoBehaviour
{
	public static event Action pressedEvent;

	void Awake()
	{
		pressedEvent = null;
	}

	public static void show()
	{
		School_NGUI.getForwardButtonCachedInstance().gameObject.SetActive( true );
	}

	public static void hide()
	{
		School_NGUI.getForwardButtonCachedInstance().gameObject.SetActive( false );
	}

	public static void simulatePress()
	{
		if( pressedEvent != null )
		{
			pressedEvent();
		}
	}

	public void UI_onPressed()
	{
		simulatePress();
	}
}
