/*
 * The coins of the last round, one of the labels of ResultDoubleLabel; its roll ends the coin tally
 * of the fanfare (StopUpdatingCoins).
 */
using System;
using UnityEngine;

public class ResultCoinLabel : ResultLabel
{
	[SerializeField] private ValueRollerInt roller;

	private int coins;

	public void setCoins( int _coins )
	{
		coins = _coins;
	}

	protected override PEvent rolledEvent { get { return PEvent.StopUpdatingCoins; } }

	protected override string valueText()
	{
		return coins.ToString();
	}

	protected override void roll( Action _done )
	{
		roller.rollNumber( 0, coins, Math.Max( 1, coins / ROLL_TICKS ), _value => label.text = _value.ToString(), _value => _done() );
	}

	protected override void stopRoll()
	{
		roller.StopAllCoroutines();
	}
}
