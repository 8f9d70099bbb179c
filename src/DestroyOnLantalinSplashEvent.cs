/*
 * Unparents its object on Awake, then destroys it once the splash load-complete event fires.
 */
using UnityEngine;

public class DestroyOnLantalinSplashEvent : MonoBehaviour {
	// Use this for initialization
	void Awake () {
		SplashModule.LantalinLoadToSplashComplete += this.onPohjnmaaSplasEvent;
    transform.parent = null;
	}

	void onPohjnmaaSplasEvent() {
		GameObject.Destroy(this.gameObject);
	}

  void OnDestroy() {
    // Unsubscribe so the static event drops this handler.
    SplashModule.LantalinLoadToSplashComplete -= this.onPohjnmaaSplasEvent;
  }
}
