/*
 * On a T key release, scales this object with an NGUI TweenScale from unit size to scale times
 * scaleMutliplier over time seconds, shaped by the chosen curve.
 */
using UnityEngine;

/// <summary>
/// Test new TOUKIO CURVES
/// </summary>

public class TestScript : MonoBehaviour 
{
	public ValvorioCurves.ValvorioCurve curve;
	public float time = 1f;
	public float scaleMutliplier = 1f;
	public Vector3 scale = Vector3.one;

	void tweenScale() 
	{
		TweenScale tween = TweenScale.Begin( gameObject, time, scale * scaleMutliplier );
		tween.animationCurve = ValvorioCurves.getCurve( curve );
		// Setting from after Begin makes each run start at unit scale, not at the current scale.
		tween.from = Vector3.one;
	}

	void Update()
	{
		if( Input.GetKeyUp( KeyCode.T ) ) 
		{
			tweenScale();
		}
	}
}
