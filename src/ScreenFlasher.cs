/*
 * Flashes a full-screen sprite: it tweens the sprite's color from alpha 0 to 1 over 0.2 seconds
 * with the punch curve, then disables the sprite after 0.2 seconds.
 */
using UnityEngine;

public class ScreenFlasher : MonoBehaviour
{
	public static ScreenFlasher instance;

	[SerializeField] private UISprite flashCanvas;

	private AnimationCurve cachedAnimationCurve;

	private	TweenColor currentTween;

	private void Awake ()
	{
		instance = this;
	}

	private void OnDestroy ()
	{
		instance = null;
	}

	public static void flashColor(Color _color)
	{
		instance.flash(_color);
	}

	private void flash(Color _color)
	{
		_color.a = 0;
		flashCanvas.color = _color;
		flashCanvas.enabled = true;

		if (cachedAnimationCurve == null) {
			cachedAnimationCurve = ValvorioCurves.getCurve (ValvorioCurves.ValvorioCurve.punchCurve);
		}

		_color.a = 1;
		TweenColor _tween = TweenColor.Begin (gameObject, 0.2f, _color);
		_tween.animationCurve = cachedAnimationCurve;

		// Invoke finds the method by its name string, so renaming hide would silently stop the
		// canvas from turning off.
		Invoke ("hide", 0.2f);
	}

	private void hide()
	{
		if(currentTween != null)
		{
			Destroy(currentTween);
			currentTween = null;
		}

		flashCanvas.enabled = false;
	}
}
