/*
 * Shows a tutorial label briefly. The label fades in while rising 100 units into place over 0.15
 * seconds, stays for 2.5 seconds, fades out and rises 80 units, then the view deactivates.
 * hideView destroys both tweens and stops the coroutine, so hiding early cuts the sequence short.
 */
using UnityEngine;
using System.Collections;

public class ShopTutorialView : MonoBehaviour
{
	public static ShopTutorialView instance;

	[SerializeField] private UILabel label;

	private TweenAlpha alphaTween;
	private TweenPosition positionTween;

	public static void show()
	{
		instance.showView ();
	}

	public static void hide()
	{
		instance.hideView ();
	}

	private void showView()
	{
		gameObject.SetActive (true);
		StartCoroutine (tweenCoroutine ());
	}

	private void hideView()
	{
		gameObject.SetActive (false);

		if (alphaTween != null) {
			Destroy (alphaTween);
			alphaTween = null;
		}

		if (positionTween != null) {
			Destroy (positionTween);
			positionTween = null;
		}

		StopAllCoroutines ();
	}

	private IEnumerator tweenCoroutine (float _showTextDuration = 2.5f)
	{
		label.alpha = 0;
		alphaTween = TweenAlpha.Begin (label.gameObject, 0.15f, 1);

		// The label's current position is taken as the target, so it must be back at its resting
		// place whenever this runs.
		Vector3 _desiredPosition = label.transform.localPosition;
		label.transform.localPosition = _desiredPosition + (Vector3.down * 100);
		positionTween = TweenPosition.Begin (label.gameObject, 0.15f, _desiredPosition);

		yield return new WaitForSeconds (_showTextDuration);

		if (alphaTween != null) {
			DestroyImmediate (alphaTween);
		}
		alphaTween = TweenAlpha.Begin (label.gameObject, 0.075f, 0);

		if (positionTween != null) {
			DestroyImmediate (positionTween);
		}
		positionTween = TweenPosition.Begin (label.gameObject, 0.1f, _desiredPosition + (Vector3.up * 80));

		yield return new WaitForSeconds (0.1f);

		// Restoring the position keeps the next show from starting out offset by the outgoing
		// 80-unit rise.
		label.transform.localPosition = _desiredPosition;
		hideView ();
	}
}
