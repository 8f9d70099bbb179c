/*
 * Animates an integer toward a target in fixed steps, passing each intermediate value to a tick
 * callback every 25 ms and the final value to a done callback. Callers pass everything to
 * rollNumber, or store it with presetRoll and later call startRoll. The sign of the step picks the
 * direction: zero or positive counts up from low to high, negative counts down from high to low.
 */
using System;
using UnityEngine;
using System.Collections;

public class ValueRollerInt : MonoBehaviour {
	
	/// <summary>
	/// Set only by presetRoll and read back by startRoll.
	/// </summary>
	private int lowNumber;
	private int highNumber;
	private int additionPerTick;
	private Action<int> callbackPerTick;
	private Action<int> callbackWhenDone;

	public void presetRoll( int _lowNumber, int _highNumber, int _additionPerTick, Action<int> _callbackTick = null, Action<int> _callbackWhenDone = null ) {
		lowNumber = _lowNumber;
		highNumber = _highNumber;
		additionPerTick = _additionPerTick;
		callbackPerTick = _callbackTick;
		callbackWhenDone = _callbackWhenDone;
	}
	
	public void startRoll() {
		rollNumber( lowNumber, highNumber, additionPerTick, callbackPerTick, callbackWhenDone );
	}
	
	public void rollNumber( int _lowNumber, int _highNumber, int _additionPerTick, Action<int> _callbackTick = null, Action<int> _callbackWhenDone = null ) {
		// Example: low 0, high 100, step -30 counts down from 100, ticking 70, 40, 10, then 0.
		if( _additionPerTick >= 0 ) {
			StartCoroutine( rollUpNumberCoroutine( _lowNumber, _highNumber, _additionPerTick, _callbackTick, _callbackWhenDone ) );
		}
		else {
			StartCoroutine( rollDownNumberCoroutine( _highNumber, _lowNumber, _additionPerTick, _callbackTick, _callbackWhenDone ) );
		}
	}
	
	IEnumerator rollUpNumberCoroutine( int _fromNumber, int _toNumber, int _additionPerTick, Action<int> _callbackTick, Action<int> _callbackWhenDone ) {
		
		// check for infite loop and missed callback
		if( _toNumber <= _fromNumber || _additionPerTick == 0 ) {
			// An empty range or a zero step produces no ticks, but the done callback still fires
			// once with the target.
			if( _callbackWhenDone != null ) {
           		 _callbackWhenDone( _toNumber );
            }
			yield break;
		}

		int iteratingNumber = _fromNumber;
		while( iteratingNumber < _toNumber ) {
			iteratingNumber += _additionPerTick;
			// Overshoot is clamped: 0 to 100 with step 30 ticks 30, 60, 90, 100, so the done
			// callback gets exactly the target.
			if( iteratingNumber >= _toNumber ) {
				iteratingNumber = _toNumber;
			}
			if( _callbackTick != null ) {
           		 _callbackTick( iteratingNumber );
            }
			yield return new WaitForSeconds( 0.025f );	// 25 milliseconds per tick
		}
		
		if( _callbackWhenDone != null ) {
            _callbackWhenDone( iteratingNumber );
        }
		
	}
	
	IEnumerator rollDownNumberCoroutine( int _fromNumber, int _toNumber, int _additionPerTick, Action<int> _callbackTick, Action<int> _callbackWhenDone ) {
		
		// check for infite loop and missed callback
		if( _toNumber >= _fromNumber ) {
			// The step here is always negative, since rollNumber routes a zero step to the upward
			// roll.
			if( _callbackWhenDone != null ) {
           		 _callbackWhenDone( _toNumber );
            }
			yield break;
		}

		int iteratingNumber = _fromNumber;
		while( iteratingNumber > _toNumber ) {
			iteratingNumber += _additionPerTick;
			if( iteratingNumber <= _toNumber ) {
				iteratingNumber = _toNumber;
			}
			if( _callbackTick != null ) {
           		 _callbackTick( iteratingNumber );
            }
			yield return new WaitForSeconds( 0.025f );	// 25 milliseconds per tick
		}
		
		if( _callbackWhenDone != null ) {
            _callbackWhenDone( iteratingNumber );
        }
		
	}
}
