/*
 * Shows and hides the upgrades panel through a static instance. Showing initializes every upgrade
 * card, last to first, before activating the object.
 */
using UnityEngine;

public class UpgradeView : MonoBehaviour {
	public static UpgradeView instance;

	[SerializeField] private UpgradeCard[] upgrades;

	/// <summary>
	/// Clears the static reference so it doesn't point at a destroyed view.
	/// </summary>
	private void OnDestroy() {
		instance = null;
	}

	public static void show() {
		instance.showView();
	}

	public static void hide() {
		instance.hideView();
	}

	private void showView() {
		for (int i=upgrades.Length-1; i>-1; i--) {
			upgrades[i].initialize();
		}

		gameObject.SetActive(true);
	}

	private void hideView() {
		gameObject.SetActive(false);
	}
}
