using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SimpleJoystick : MonoBehaviour
{
	public event Action<Vector3> joystickMove;
	public event Action joystickReleased;
	public static SimpleJoystick createController() { return null; }
	public void destroy() { }
	public void lockController() { }
	public void unLockController() { }
	public void startAttention() { }
	public void stopAttention() { }
}
