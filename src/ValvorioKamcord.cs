using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class ValvorioKamcord
{
	public static void setRecordingEnabled( bool _enabled ) { }
}
