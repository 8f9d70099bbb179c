using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RecordingToggleButton : MonoBehaviour
{
	public static void show() { }
	public static void hide() { }
}
