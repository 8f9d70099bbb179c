// Stand-in for the AppLovin ad network SDK, which is not rebuilt: it never has an ad ready. Loading never completes (so
// the listener object never hears of a loaded ad) and showing does nothing; it only keeps whether it was started and
// the name of the listener object.
public static class AppLovin
{
	public static bool initialized { get; private set; }
	public static string listenerName { get; private set; }

	public static void InitializeSdk() { initialized = true; }
	public static void SetUnityAdListener(string gameObjectName) { listenerName = gameObjectName; }
	public static void LoadRewardedInterstitial() { }
	public static void ShowRewardedInterstitial() { }
}
