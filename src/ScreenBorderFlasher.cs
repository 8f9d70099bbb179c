/*
 * Pulses four screen-border sprites in a given color. A looping TweenColor on this GameObject
 * moves alpha from 0.2 toward 0.5 over 0.7 seconds, and Update copies the tween's value onto every
 * border each frame. The static flashColor and stop methods forward to the registered instance, so
 * they need Awake to have run.
 */
using UnityEngine;


public class ScreenBorderFlasher : MonoBehaviour
{
	private const float animationMaxOpacity = 0.5f;
	private const float animationMinOpacity = 0.2f;
	public static ScreenBorderFlasher instance;

	[SerializeField] private UISprite border1;
	[SerializeField] private UISprite border2;
	[SerializeField] private UISprite border3;
	[SerializeField] private UISprite border4;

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
		instance.flashWithColor(_color);
	}

	public static void stop()
	{
		instance.stopFlashing();
	}

	private void Update ()
	{
		// A null tween means flashing has stopped, so the borders are left untouched.
		if(currentTween == null)
		{
			return;
		}

		// The tween animates this GameObject rather than the sprites, so its value has to be
		// copied by hand.
		border1.color = currentTween.value;
		border2.color = currentTween.value;
		border3.color = currentTween.value;
		border4.color = currentTween.value;
	}

	private void stopFlashing()
	{
		if(currentTween != null)
		{
			DestroyImmediate(currentTween);
			currentTween = null;
		}

		border1.enabled = false;
		border2.enabled = false;
		border3.enabled = false;
		border4.enabled = false;
	}

	private void flashWithColor (Color _color)
	{
		if (cachedAnimationCurve == null) {
			cachedAnimationCurve = ValvorioCurves.getCurve (ValvorioCurves.ValvorioCurve.punchCurve);
		}

		// The previous tween is removed so only the new one drives the color read in Update.
		if (currentTween != null) {
			DestroyImmediate (currentTween);
			currentTween = null;
		}

		_color.a = animationMinOpacity;

		border1.color = _color;
		border2.color = _color;
		border3.color = _color;
		border4.color = _color;

		border1.enabled = true;
		border2.enabled = true;
		border3.enabled = true;
		border4.enabled = true;

		_color.a = animationMaxOpacity;
		currentTween = TweenColor.Begin (gameObject, 0.7f, _color);
		currentTween.style = UITweener.Style.Loop;
	}
}
