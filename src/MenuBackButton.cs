using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MenuBackButton : MonoBehaviour
{
	public static event Action pressedEvent;
	public static void show() { }
	public static void hide() { }
}
