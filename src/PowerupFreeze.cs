using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PowerupFreeze : MonoBehaviour
{
	public static event Action FreezeTimeStarted;
	public static event Action FreezeTimeEnded;
	public static void StartPowerUp() { }
}
