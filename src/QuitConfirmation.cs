using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class QuitConfirmation
{
	public static bool isQuitEnabled() { return false; }
	public static void disableQuittingWithBackButton() { }
	public static void enableQuittingWithBackButton() { }
}
