using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class NotificationTextParser
{
	public static string parseTimeLeftFull( TimeSpan _timeLeft ) { return null; }
}
