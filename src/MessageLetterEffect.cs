/*
 * Scales letter objects with NGUI TweenScale, using curves from ValvorioCurves. The bounce tweens
 * toward double the current scale and turns on the highlight a tenth of the way through. The slam
 * grows a tile from zero to just over its standard scale.
 */
using UnityEngine;
using System.Collections;

public class MessageLetterEffect : MonoBehaviour {
	public const float LETTERBOUNCE_TIME = .5f;
	public const float LETTER_SLAM_TIME = .2f;

	public void showLetterCompleteEffect(Letter _letter){
		StartCoroutine(letterBounce(LETTERBOUNCE_TIME, _letter));
	}

	private IEnumerator letterBounce(float length, Letter _letter){
		TweenObject(_letter.gameObject, length);

		// With the 0.5 s bounce, the highlight switches on after 0.05 s.
		yield return new WaitForSeconds(length*.1f);
		_letter.setHighlight(true);
	}

	private void TweenObject(GameObject _object, float length){
		TweenScale ts = TweenScale.Begin(_object, length, _object.transform.localScale * 2);
		ts.animationCurve = ValvorioCurves.getCurve(ValvorioCurves.ValvorioCurve.letterBounce);
	}

	public void Slam(GameObject _letter, float duration){
		TweenScale ts = TweenScale.Begin(_letter, duration, Letter.LETTER__LOCAL_SCALE*1.1f);
		ts.from = Vector3.zero;
		ts.animationCurve = ValvorioCurves.getCurve(ValvorioCurves.ValvorioCurve.slamIn);
	}
}
