using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DummyHitButtonVisual : MonoBehaviour
{
	public static DummyHitButtonVisual create() { return null; }
	public void destroy() { }
	public void startAttention() { }
	public void stopAttenttionAndDestroy() { }
}
