/*
 * The last round's score, one of the labels of ResultDoubleLabel; its roll ends the score tally
 * of the fanfare (StopUpdatingScores).
 */
using System;
using UnityEngine;

public class ResultScoreLabel : ResultLabel
{
	[SerializeField] private ValueRollerLong roller;

	private long score;

	public void setScore( long _score )
	{
		score = _score;
	}

	protected override PEvent rolledEvent { get { return PEvent.StopUpdatingScores; } }

	protected override string valueText()
	{
		return score.ToString();
	}

	protected override void roll( Action _done )
	{
		roller.rollNumber( 0, score, Math.Max( 1, score / ROLL_TICKS ), _value => label.text = _value.ToString(), _value => _done() );
	}

	protected override void stopRoll()
	{
		roller.StopAllCoroutines();
	}
}
