/*
 * The back button of the screens between the menu and a round. The screen that shows it listens
 * to pressedEvent; School_NGUI holds the instance. A new scene's button starts with no
 * listeners, as HitCollider does.
 */
using System;
using UnityEngine;

public class MenuBackButton : MonoBehaviour
{
	public static event Action pressedEvent;

	void Awake()
	{
		pressedEvent = null;
	}

	public static void show()
	{
		School_NGUI.getBackButtonCachedInstance().gameObject.SetActive( true );
	}

	public static void hide()
	{
		School_NGUI.getBackButtonCachedInstance().gameObject.SetActive( false );
	}

	public void UI_onPressed()
	{
		if( pressedEvent != null )
		{
			pressedEvent();
		}
	}
}
