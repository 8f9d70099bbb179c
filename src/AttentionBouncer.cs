/*
 * Loops an NGUI scale tween toward double size over 1.5 seconds, shaped by the
 * controllerAttenttion curve. On destroy it removes any tweener and restores the scale recorded at
 * Start.
 */
using UnityEngine;

/// <summary>
/// Attention bouncer for controller.
/// </summary>
public class AttentionBouncer : MonoBehaviour 
{
	private Vector3 originalScale;
	private TweenScale scaleTween;

	void Start()
	{
		// Recorded before the tween starts so that OnDestroy can undo the scaling.
		originalScale = transform.localScale;
		scaleTween = TweenScale.Begin( gameObject, 1.5f, Vector3.one * 2f );
		scaleTween.style = UITweener.Style.Loop;
		scaleTween.animationCurve = ValvorioCurves.getCurve( ValvorioCurves.ValvorioCurve.controllerAttenttion );
	}

	void OnDestroy()
	{
		UITweener tween = gameObject.GetComponent<UITweener>();

		if( tween != null )
		{
			Destroy( tween );
		}

		transform.localScale = originalScale;
	}
}
