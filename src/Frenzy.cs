using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Frenzy : MonoBehaviour
{
	public static event Action FrenzyStarted;
	public static event Action FrenzyEnded;
	public static bool isInFrenzy() { return false; }
	public static void ForceFrenzyEnter() { }
}
