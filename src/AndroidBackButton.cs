using UnityEngine;

// The one back button action of the older code, kept on BackStack: setting it replaces the one it set before.
public class AndroidBackButton : MonoBehaviour {
	private static System.Action callback;

	public static System.Action onPressCallback {
		get { return callback; }
		set {
			if (callback != null) {
				BackStack.cancelCurrentCallback();
			}
			callback = value;
			BackStack.addCallback(value);
		}
	}
}
