/*
 * Serves rewarded interstitial ads through the AppLovin SDK and ignores the placement argument.
 * Call init first: it creates a proxy GameObject, registers that object's name as the SDK listener
 * and subscribes to the proxy's load event, which sets the ready flag.
 */
using UnityEngine;


public class AdServiceAppLovinMulti : IAdService {
	private const string SERVICE_NAME = "AppLovinMulti";
	private const string SDK_KEY = "YOUR_APPLOVIN_SDK_KEY";
	private const string PROXY_OBJECT_NAME = "ValvorioAppLovinProxy";
	private bool hasRewardAd = false;
	private ValvorioAppLovinProxy proxy;

	public string getName() {
		return SERVICE_NAME;
	}

	public void init() {
		AppLovin.InitializeSdk();
		GameObject proxyHolder = new GameObject(PROXY_OBJECT_NAME);
		proxy = proxyHolder.AddComponent<ValvorioAppLovinProxy>();
		proxy.rewardLoadedEvent += onRewardAdLoaded;
		AppLovin.SetUnityAdListener(PROXY_OBJECT_NAME);
	}

	public bool hasAdReady(AdPlacement _placement) {
		return hasRewardAd;
	}

	public void cacheAd(AdPlacement _placement) {
		AppLovin.LoadRewardedInterstitial();
	}

	public void showAd(AdPlacement _placement) {
		// Cleared before showing, so hasAdReady stays false until the proxy reports another load.
		hasRewardAd = false;
		AppLovin.ShowRewardedInterstitial();
	}

	private void onRewardAdLoaded() {
		hasRewardAd = true;
	}
}
