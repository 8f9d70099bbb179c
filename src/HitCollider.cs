/*
 * Single scene object whose GameObject is switched on and off through static calls, raising the
 * static onPress event when clicked.
 */
using UnityEngine;

public class HitCollider : MonoBehaviour {
	private static HitCollider instance;
	public static event System.Action onPress;

	void Awake() {
		// Awake drops handlers left by an earlier instance and starts hidden until enable is
		// called.
		instance = this;
		onPress = null;
		disable ();
	}

	public static void disable() {
		instance.gameObject.SetActive (false);
	}

	public static void enable() {
		instance.gameObject.SetActive (true);
	}

	void OnDestroy() {
		instance = null;
	}

	void OnClick() {
		if( onPress != null ) {
			onPress();
		}
	}
}
