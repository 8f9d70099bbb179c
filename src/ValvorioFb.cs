using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class ValvorioFb
{
	public static string myName;
	public static ICollection hiscores;
	public static event Action playerLoggedOut;
	public static event Action requestedScoreUpdate;
	public static event Action hiscoresUpdated;
	public static void init() { }
	public static void QueryScores() { }
	public static void sendScore( long _score ) { }
	public static bool isLoggedIn() { return false; }
	public static void logout() { }
	public static List<ValvorioHiScoreEntry> getScoreboardSegment() { return new List<ValvorioHiScoreEntry>(); }
}
