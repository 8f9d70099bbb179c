using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class LiituTauluString
{
	public static string getTwitterMessage() { return null; }
	public static string getFunnyString() { return null; }
	public static string getNextTip() { return null; }
}
