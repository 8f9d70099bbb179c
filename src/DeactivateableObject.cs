using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DeactivateableObject : MonoBehaviour
{
	public float getWidthDeactivated() { return 0f; }
	public float getWidthActive() { return 0f; }
	public void deactivate() { }
	public void activate() { }
}
