using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class PropBreakPool
{
	public static void returnToPool( GameObject _object ) { }
}
