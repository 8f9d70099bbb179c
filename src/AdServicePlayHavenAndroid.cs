/*
 * An IAdService with no behaviour: init, cacheAd and showAd do nothing, and hasAdReady returns
 * false for every placement.
 */
using UnityEngine;


public class AdServicePlayHavenAndroid : IAdService {
	private const string SERVICE_NAME = "PlayHavenAndroid";

	public string getName() {
		return SERVICE_NAME;
	}

	public void init() {

	}

	public bool hasAdReady(AdPlacement _placement) {
		return false;
	}

	public void cacheAd(AdPlacement _placement) {

	}

	public void showAd(AdPlacement _placement) {

	}
}
