// Stand-in for the NGUI UI kit's tweens: UITweener and TweenScale, TweenPosition, TweenAlpha, TweenColor, animated each
// frame over the engine's time (unscaled unless ignoreTimeScale is turned off).
using UnityEngine;

// Moves a factor from 0 to 1 over duration seconds after delay seconds, shapes it with animationCurve and hands the
// result to the tween. Once stops (disables the tween) at the end, Loop starts again, PingPong turns back.
public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }

	public Style style = Style.Once;
	public AnimationCurve animationCurve = linearCurve();
	public bool ignoreTimeScale = true;
	public float delay;
	public float duration = 1;
	float waited, factor;
	int direction = 1;

	static AnimationCurve linearCurve() { return new AnimationCurve(new Keyframe(0, 0, 0, 1), new Keyframe(1, 1, 1, 0)); }

	void Update()
	{
		float dt = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		if (waited < delay)
		{
			waited += dt;
			if (waited < delay)
				return;
			dt = waited - delay;
			waited = delay;
		}
		factor += duration > 0 ? direction * dt / duration : direction;
		if (style == Style.Once && factor >= 1 - 1e-5f)
		{
			finishNow();
			return;
		}
		if (style == Style.Loop && factor >= 1 - 1e-5f)
			factor = Mathf.Max(0, factor - 1);
		else if (style == Style.PingPong && factor > 1)
		{
			factor = Mathf.Max(0, 2 - factor);
			direction = -1;
		}
		else if (style == Style.PingPong && factor < 0)
		{
			factor = Mathf.Min(1, -factor);
			direction = 1;
		}
		sample(factor);
	}

	void sample(float f)
	{
		OnUpdate(animationCurve != null && animationCurve.keys != null && animationCurve.keys.Length > 0 ? animationCurve.Evaluate(f) : f);
	}

	// Applies the end value and stops.
	protected void finishNow()
	{
		factor = 1;
		sample(1);
		enabled = false;
	}

	// Applies the tween's value for a shaped factor (0 = from, 1 = to; a curve may go beyond).
	protected abstract void OnUpdate(float f);

	// Takes the tween of this type already on the object, or adds one, and starts it again: from the beginning, once,
	// without delay, on a linear curve.
	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T tween = go.GetComponent<T>();
		if (tween == null)
			tween = go.AddComponent<T>();
		tween.duration = duration;
		tween.delay = 0;
		tween.waited = 0;
		tween.factor = 0;
		tween.direction = 1;
		tween.style = Style.Once;
		tween.animationCurve = linearCurve();
		tween.enabled = true;
		return tween;
	}

	protected static Color lerp(Color a, Color b, float f)
	{
		return new Color(a.r + (b.r - a.r) * f, a.g + (b.g - a.g) * f, a.b + (b.b - a.b) * f, a.a + (b.a - a.a) * f);
	}
}

// Tweens the object's local scale.
public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;

	public Vector3 value { get { return transform.localScale; } set { transform.localScale = value; } }

	protected override void OnUpdate(float f) { value = from + (to - from) * f; }

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale tween = Begin<TweenScale>(go, duration);
		tween.from = tween.value;
		tween.to = scale;
		if (duration <= 0)
			tween.finishNow();
		return tween;
	}
}

// Tweens the object's local position.
public class TweenPosition : UITweener
{
	public Vector3 from, to;

	public Vector3 value { get { return transform.localPosition; } set { transform.localPosition = value; } }

	protected override void OnUpdate(float f) { value = from + (to - from) * f; }

	public static TweenPosition Begin(GameObject go, float duration, Vector3 position)
	{
		TweenPosition tween = Begin<TweenPosition>(go, duration);
		tween.from = tween.value;
		tween.to = position;
		if (duration <= 0)
			tween.finishNow();
		return tween;
	}
}

// Tweens the alpha of the widgets and panels on the object (its own value when there are none).
public class TweenAlpha : UITweener
{
	public float from = 1, to = 1;
	float own = 1;

	public float value
	{
		get
		{
			UIRect r = GetComponent<UIRect>();
			return r != null ? r.alpha : own;
		}
		set
		{
			own = value;
			foreach (UIRect r in GetComponents<UIRect>())
				r.alpha = value;
		}
	}

	protected override void OnUpdate(float f) { value = from + (to - from) * f; }

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha tween = Begin<TweenAlpha>(go, duration);
		tween.from = tween.value;
		tween.to = alpha;
		if (duration <= 0)
			tween.finishNow();
		return tween;
	}
}

// Tweens the colour of the widgets on the object (its own value when there are none).
public class TweenColor : UITweener
{
	public Color from = Color.white, to = Color.white;
	Color own = Color.white;

	public Color value
	{
		get
		{
			UIWidget w = GetComponent<UIWidget>();
			return w != null ? w.color : own;
		}
		set
		{
			own = value;
			foreach (UIWidget w in GetComponents<UIWidget>())
				w.color = value;
		}
	}

	protected override void OnUpdate(float f) { value = lerp(from, to, f); }

	public static TweenColor Begin(GameObject go, float duration, Color color)
	{
		TweenColor tween = Begin<TweenColor>(go, duration);
		tween.from = tween.value;
		tween.to = color;
		if (duration <= 0)
			tween.finishNow();
		return tween;
	}
}
