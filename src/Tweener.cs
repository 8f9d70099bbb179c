/*
 * Runs up to a fixed number of tweens at once, each easing a Vector3 from a start value to an end
 * value over a duration after an optional delay. addTween claims the lowest dead slot in a
 * preallocated struct array and returns that index as the id, while m_aliveList keeps the live ids
 * packed at its front. Each update call advances every live tween, writes its currentVal, and then
 * repeats, mirrors or removes it when its time runs out. Callers read the result with
 * getTweenValue.
 */
using UnityEngine;

public class Tweener
{
	bool m_useFixedTimeStep;
	/// <summary>
	/// Used only once setTweenerTimestep turns on fixed stepping; otherwise each update adds
	/// ConstantTime.deltaTime.
	/// </summary>
	float m_timeStep = (1.0f / 60.0f);
	public int m_maxTweens;
	/// <summary>
	/// Tween is a struct, so every change is made in place through m_tweens[id]; a change to a
	/// local copy would not persist.
	/// </summary>
	public Tween[] m_tweens;
	public int m_tweensAlive;
	/// <summary>
	/// The first m_tweensAlive entries hold live tween ids in the order they were added; freed tail
	/// entries are set to -1.
	/// </summary>
	int[] m_aliveList;
	
	public Tweener( int maxTweens )
	{
		m_useFixedTimeStep = false;
		
		m_maxTweens = maxTweens;
		m_tweens = new Tween[maxTweens];
		m_aliveList = new int[maxTweens];
		m_tweensAlive = 0;
	}
	
	// call this function befor using the tweener
	public void setTweenerTimestep( float step )
	{
		// set our global timeStep
		m_timeStep = step;
		m_useFixedTimeStep = true;
	}
	
	public void update()
	{
		// loop through all living tweens
		int count = m_tweensAlive;
		for (int i = 0; i < count; ++i)
		{
			// quick error check
			int id = m_aliveList[i];
			if (id < 0)
				continue;
			
			// check delay
			if (m_tweens[id].delay <= 0)
			{
				// get some values needed to compute the new value
				float percent = limitBetween(m_tweens[id].time/m_tweens[id].duration, 0, 1);

				float tweener_time = m_tweens[id].time;
				float tweener_duration = m_tweens[id].duration;
				// At or past the end, time is pinned to duration so that every style lands exactly
				// on its end value. Example: duration 0.5 and time 0.52 give percent 1 and a time
				// of 0.5.
				if (percent == 1)
				{
					tweener_time = tweener_duration;
				}
				
				Vector3 TweenStart = m_tweens[id].startVal;
				Vector3 TweenRange = (m_tweens[id].endVal - TweenStart);
				
				// calculate value
				TweenStyle ts = m_tweens[id].tweenStyle;
				switch (ts)
				{
					case TweenStyle.linear:
					{
						m_tweens[id].currentVal = (TweenRange*percent) + TweenStart;
						break;
					}
					case TweenStyle.in_out_quad:
					{
						// Time is measured in half durations. Below 1 the value accelerates over
						// the first half of the range; from 1 to 2 it decelerates over the second
						// half, reaching startVal plus the range at 2.
						tweener_time = tweener_time/(tweener_duration/2);
						if (tweener_time < 1)
						{
							m_tweens[id].currentVal = ((TweenRange / 2) * tweener_time * tweener_time) + TweenStart;
						}
						else
						{
							tweener_time = tweener_time - 1;
							m_tweens[id].currentVal = ((-TweenRange / 2) * ((tweener_time) * (tweener_time - 2) - 1)) + TweenStart;
						}
						break;
					}
					case TweenStyle.in_quad:
					{
						tweener_time = tweener_time/tweener_duration;
						m_tweens[id].currentVal = (TweenRange * (tweener_time) * tweener_time) + TweenStart;
						break;
					}
					case TweenStyle.out_quad:
					{
						tweener_time = tweener_time/tweener_duration;
						m_tweens[id].currentVal = (-TweenRange * tweener_time * (tweener_time - 2)) + TweenStart;
						break;
					}
					case TweenStyle.in_out_cubic:
					{
						tweener_time = tweener_time/(tweener_duration/2);
						if (tweener_time < 1)
						{
							m_tweens[id].currentVal = ((TweenRange/2) * tweener_time * tweener_time * tweener_time) + TweenStart;
						}
						else
						{
							tweener_time = tweener_time - 2;
							m_tweens[id].currentVal = ((TweenRange/2) * ((tweener_time) * tweener_time * tweener_time + 2)) + TweenStart;
						}
						break;
					}
					case TweenStyle.out_bounce:
					{
						percent = tweener_time/tweener_duration;
						tweener_time = percent;
						
						if (percent < (1 / 2.75f))
						{
							m_tweens[id].currentVal = (TweenRange * (7.5625f*(tweener_time) * tweener_time)) + TweenStart;
						}
						else if (percent < (2 / 2.75f))
						{
							// C# evaluates left to right, so the first factor uses the time minus
							// the offset and the assignment yields the same value, which makes the
							// product that offset time squared.
							m_tweens[id].currentVal = (TweenRange * (7.5625f * (tweener_time - (1.5f / 2.75f)) * (tweener_time = tweener_time - (1.5f / 2.75f)) + .75f)) + TweenStart;
						}
						else if (percent < (2.5f / 2.75f))
						{
							m_tweens[id].currentVal = (TweenRange * (7.5625f * (tweener_time - (2.25f / 2.75f)) * (tweener_time = tweener_time - (2.25f / 2.75f)) + .9375f)) + TweenStart;
						}
						else
						{
							// At percent 1 this branch gives 7.5625 times (0.125/2.75) squared
							// plus 0.984375, which is exactly 1.
							m_tweens[id].currentVal = (TweenRange * (7.5625f * (tweener_time - (2.625f / 2.75f)) * (tweener_time = tweener_time - (2.625f / 2.75f)) + .984375f)) + TweenStart;
						}
						break;
					}
					case TweenStyle.ease_in_back:
					{
						// s sets the overshoot: the value first dips behind the start, then ends
						// on the full range when the ratio reaches 1, since (2.70158 - 1.70158) is
						// 1.
						float s = 1.70158f;
						percent = tweener_time / tweener_duration;
						tweener_time = percent;
						m_tweens[id].currentVal = (TweenRange * (tweener_time) * tweener_time * ((s + 1) * tweener_time - s)) + TweenStart;
						break;
					}
					case TweenStyle.ease_out_back:
					{
						float s = 1.70158f;
						// Time runs from -1 to 0 here, so the value overshoots past the end and
						// settles on startVal plus the range when it reaches 0.
						tweener_time = (tweener_time/tweener_duration) - 1F;
						m_tweens[id].currentVal = (TweenRange * ((tweener_time) * tweener_time * ((s + 1) * tweener_time + s) + 1)) + TweenStart;
						break;
					}
					case TweenStyle.ease_in_out_back:
					{
						float s = 1.70158f;
						tweener_time = tweener_time/(tweener_duration / 2);
						if (tweener_time < 1)
						{
							// s is multiplied by 1.525 inside the expression before its second
							// use, so both uses see the larger overshoot; s is declared again each
							// frame, so the scaling does not compound.
							m_tweens[id].currentVal = (TweenRange / 2 * (tweener_time * tweener_time * (((s *= (1.525f)) + 1) * tweener_time - s))) + TweenStart;
						}
						else
						{
							m_tweens[id].currentVal = (TweenRange / 2 * ((tweener_time = tweener_time - 2) * tweener_time * (((s *= (1.525f)) + 1) * tweener_time + s) + 2)) + TweenStart;
						}
						break;
					}
					case TweenStyle.out_elastic:
					{
						if (tweener_time == 0)
						{
							m_tweens[id].currentVal = TweenStart;
						}
						percent = tweener_time / tweener_duration;
						tweener_time = percent;
						if ( percent == 1 )	
						{
							m_tweens[id].currentVal = TweenStart + TweenRange;
						}
						// The oscillation period is 0.3 of the duration in seconds, and the swing
						// shrinks by a factor of 2 to the power of -10 times the ratio; at the
						// halfway point that factor is 1/32.
						float p = tweener_duration * .3f;
						Vector3 a = TweenRange;
						float s = p / 4;
						if (tweener_time > 0 && percent < 1)
						{
							m_tweens[id].currentVal = (a * (Mathf.Pow( 2, -10 * tweener_time ) * Mathf.Sin( (tweener_time * tweener_duration - s) * (2 * Mathf.PI) / p )) + TweenRange + TweenStart);
						}
						break;
					}
				}
				
				// check for end of time
				if (percent == 1)
				{
					// decrement the repeat count
					if (m_tweens[id].repeatTimes > 0)
					{
						// A negative repeat count is never decremented and so never reaches zero,
						// which makes the tween loop until it is removed; a count of zero removes
						// it after one run.
						m_tweens[id].repeatTimes--;
					}
					// remove if end of repeats
					if (m_tweens[id].repeatTimes == 0)
					{
						removeTween(id);
						// the next living tween moved down into this index
						--i;
						// removeTween shifts the later ids down one slot, so the same index is
						// visited again and the loop bound shrinks by one.
						--count;
					}
					else
					{
						// reset our times
						m_tweens[id].time = 0;
						if (m_tweens[id].mirrored)
						{
							// mirror our values
							Vector3 temp = m_tweens[id].startVal;
							// Swapping the ends makes each repeat run back the other way, which
							// gives a ping-pong motion.
							m_tweens[id].startVal = m_tweens[id].endVal;
							m_tweens[id].endVal = temp;
						}
					}
				}
				else
				{
					// update the time
					if ( m_useFixedTimeStep == false )
					{
						// use TimeSlice when  we cannot rely on equily
						// spaced time intervalls
						m_tweens[id].time += ConstantTime.deltaTime;
					}
					else
					{
						// increment our counter (this assumes calls are evenly spaced!)
						m_tweens[id].time += m_timeStep;
					}
				}
			}
			else
			{
				// decrement our delay
				if ( m_useFixedTimeStep == false )
				{
					// use TimeSlice when we cannot rely on equily
					// spaced time intervalls
					m_tweens[id].delay -= ConstantTime.deltaTime;
				}
				else
				{
					// increment our counter (this assumes calls are evenly spaced!)
					m_tweens[id].delay -= m_timeStep;
				}

				// set our current value to the starting value
				m_tweens[id].currentVal = m_tweens[id].startVal;
			}
		}
	}
	
	public int addTween( TweenStyle tweenStyle, Vector3 startValue, Vector3 endValue, float duration, float delay )
	{
		// Returns -1 when every slot is live; that id must not be passed to the other methods,
		// because they index the array with it.
		int id = getFreeTweenId();
		// check for full list
		if (id >= 0)
		{
			// set data
			m_tweens[id].alive = true;
			m_tweens[id].tweenStyle = tweenStyle;
			m_tweens[id].startVal = startValue;
			m_tweens[id].endVal = endValue;
			m_tweens[id].duration = duration;
			m_tweens[id].time = 0;
			m_tweens[id].repeatTimes = 1;
			m_tweens[id].delay = delay;
			m_tweens[id].mirrored = false;
			
			// add the tween to the living list
			m_aliveList[m_tweensAlive] = id;
			m_tweensAlive += 1;
		}
		return id;
	}
	
	public int addTween( TweenStyle tweenStyle, float startValue, float endValue, float duration, float delay )
	{
		// A scalar tween is carried in the x component; read it back as getTweenValue(id).x.
		Vector3 sv = new Vector3(startValue, 0, 0 );
		Vector3 ev = new Vector3(endValue, 0, 0 );
		return addTween(tweenStyle, sv, ev, duration, delay);
	}
	
	public Vector3 getTweenValue( int id )
	{
		// There is no liveness check: a removed tween's slot keeps its last value until addTween
		// reuses that id.
		return m_tweens[id].currentVal;
	}
	
	public void removeTween( int id )
	{
		if (m_tweens[id].alive == true)
		{
			// flag as dead
			m_tweens[id].alive = false;
			
			// remove from alive list
			bool beforeId = true;
			for (int i = 0; i < m_tweensAlive; ++i)
			{
				// start moving after we have seen the index
				if (beforeId)
				{
					if (m_aliveList[i] == id)
					{
						beforeId = false;
					}
					continue;
				}
				
				// move all higher entries down one spot
				m_aliveList[i-1] = m_aliveList[i];
			}
			
			// decrement the living tween count
			if (beforeId == false)
			{
				// The count is lowered only when the id was found, so removing an id that is not
				// in the list leaves the count unchanged.
				m_tweensAlive -= 1;
				
				// empty out the last index
				m_aliveList[m_tweensAlive] = -1;
			}
		}
	}
	
	public void setTweenRepeatTimes( int id, int repeats )
	{
		if (m_tweens[id].mirrored && repeats > 0)
		{
			// Each direction of a mirrored tween uses one repeat, so 3 round trips become 6 runs.
			repeats *= 2;
		}
		m_tweens[id].repeatTimes = repeats;
	}
	
	public void setTweenMirror( int id )
	{
		if (m_tweens[id].mirrored == false)
		{
			// The count is doubled before mirrored is set, so setTweenRepeatTimes does not double
			// it a second time: 1 run becomes 2, out and back.
			setTweenRepeatTimes(id, m_tweens[id].repeatTimes * 2);
			m_tweens[id].mirrored = true;
		}
	}
	
	//--- Private ---/
	private float limitBetween( float val, float minVal, float maxVal )
	{
		if ( val < minVal )
			val = minVal;
		else if ( val > maxVal )
			val = maxVal;
		return val;
	}
	
	private int getFreeTweenId()
	{
		// The lowest free index is taken first, so ids of removed tweens are reused by later adds.
		for (int i = 0; i < m_maxTweens; ++i)
		{
			if (m_tweens[i].alive == false)
				return i;
		}
		return -1;
	}
	

	//--- Sub-Structs ---//
	public struct Tween
	{
		public bool alive;
		public bool mirrored;
		/// <summary>
		/// Runs left before removal; a negative value means the tween never ends.
		/// </summary>
		public int repeatTimes;
		public TweenStyle tweenStyle;
		public Vector3 startVal;
		public Vector3 endVal;
		public Vector3 currentVal;
		/// <summary>
		/// Seconds still to wait, during which currentVal stays at startVal.
		/// </summary>
		public float delay;
		public float duration;
		public float time;
	}
}
