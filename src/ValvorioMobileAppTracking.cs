/*
 * Tracking hook with an empty init; calls compile away unless VALVORIO_USE_MAT is defined.
 */
using UnityEngine;
using System.Diagnostics;

public static class ValvorioMobileAppTracking {
    const string ADVERTISER_ID = "YOUR_ADVERTISER_ID";
    const string ADVERTISER_KEY = "YOUR_ADVERTISER_KEY";
	
	[Conditional("VALVORIO_USE_MAT")]
    public static void init() {
    }
	
}
