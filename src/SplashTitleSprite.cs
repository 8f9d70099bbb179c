/*
 * Enables the splash texture, then on request shrinks it from scale 1 to 0.001 over 0.3 seconds
 * and destroys the object after 0.51 seconds.
 */
using UnityEngine;

public class SplashTitleSprite : MonoBehaviour
{
	private static SplashTitleSprite instance;

	[SerializeField] private UITexture sprite;


	private void Awake ()
	{
		instance = this;

		sprite.enabled = true;
	}

	private void OnDestroy ()
	{
		instance = null;
	}

	public static void animateOnceAndDestroy ()
	{
		instance.shrinkTween ();
	}

	private void shrinkTween ()
	{
		TweenScale _tween = TweenScale.Begin (gameObject, 0.3f, Vector3.one * 0.001f);
		_tween.from = Vector3.one;
		// The false value makes the tween follow Time.timeScale.
		_tween.ignoreTimeScale = false;

		Destroy (gameObject, 0.51f);
	}
}
