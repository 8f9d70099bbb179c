/*
 * Long counterpart of the integer roller: moves a value toward a target in fixed steps, calling a
 * tick callback every 25 ms and a done callback with the final value. presetRoll stores the
 * arguments for a later startRoll, or rollNumber starts at once. A zero or positive step counts
 * from low up to high, a negative step from high down to low.
 */
using System;
using UnityEngine;
using System.Collections;

public class ValueRollerLong : MonoBehaviour {
	
	/// <summary>
	/// Written only by presetRoll and replayed by startRoll.
	/// </summary>
	private long lowNumber;
	private long highNumber;
	private long additionPerTick;
	private Action<long> callbackPerTick;
	private Action<long> callbackWhenDone;

	public void presetRoll( long _lowNumber, long _highNumber, long _additionPerTick, Action<long> _callbackTick = null, Action<long> _callbackWhenDone = null ) {
		lowNumber = _lowNumber;
		highNumber = _highNumber;
		additionPerTick = _additionPerTick;
		callbackPerTick = _callbackTick;
		callbackWhenDone = _callbackWhenDone;
	}
	
	public void startRoll() {
		rollNumber( lowNumber, highNumber, additionPerTick, callbackPerTick, callbackWhenDone );
	}
	
	public void rollNumber( long _lowNumber, long _highNumber, long _additionPerTick, Action<long> _callbackTick = null, Action<long> _callbackWhenDone = null ) {
		if( _additionPerTick >= 0 ) {
			StartCoroutine( rollUpNumberCoroutine( _lowNumber, _highNumber, _additionPerTick, _callbackTick, _callbackWhenDone ) );
		}
		else {
			// Low and high are swapped here, so low 0, high 1000, step -400 ticks 600, 200, then
			// 0.
			StartCoroutine( rollDownNumberCoroutine( _highNumber, _lowNumber, _additionPerTick, _callbackTick, _callbackWhenDone ) );
		}
	}
	
	IEnumerator rollUpNumberCoroutine( long _fromNumber, long _toNumber, long _additionPerTick, Action<long> _callbackTick, Action<long> _callbackWhenDone ) {
		
		// check for infite loop and missed callback
		if( _toNumber <= _fromNumber || _additionPerTick == 0 ) {
			// A zero step would never reach the target, so it ends here like an empty range: no
			// ticks, one done call with the target.
			if( _callbackWhenDone != null ) {
           		 _callbackWhenDone( _toNumber );
            }
			yield break;
		}

		long iteratingNumber = _fromNumber;
		while( iteratingNumber < _toNumber ) {
			iteratingNumber += _additionPerTick;
			// The last step is clamped, e.g. 0 to 10 with step 4 ticks 4, 8, 10.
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
	
	IEnumerator rollDownNumberCoroutine( long _fromNumber, long _toNumber, long _additionPerTick, Action<long> _callbackTick, Action<long> _callbackWhenDone ) {
		
		// check for infite loop and missed callback
		if( _toNumber >= _fromNumber ) {
			// Reached when high is not above low; only the done callback runs, with low as the
			// value.
			if( _callbackWhenDone != null ) {
           		 _callbackWhenDone( _toNumber );
            }
			yield break;
		}

		long iteratingNumber = _fromNumber;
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
