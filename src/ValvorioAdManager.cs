using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class ValvorioAdManager
{
	public static AdDisplayResult show( AdPlacement _placement, AdDisplayResult _result ) { return _result; }
	public static void showMoreApps() { }
	public static void abortIncomingAdDisplay() { }
	public static void disableAds() { }
	public static void cacheInterstitials( AdPlacement _placement ) { }
}
