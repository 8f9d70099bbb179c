using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MenuForwardButton : MonoBehaviour
{
	public static event Action pressedEvent;
	public static void show() { }
	public static void hide() { }
	public static void simulatePress() { }
}
