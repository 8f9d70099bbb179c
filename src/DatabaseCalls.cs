using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class DatabaseCalls
{
	public static bool TwitterMessagesLoaded_BOOL;
}
