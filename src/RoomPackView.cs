using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RoomPackView : MonoBehaviour
{
	public void Show() { }
	public void Hide() { }
	public void setColors( Color _a, Color _b ) { }
}
