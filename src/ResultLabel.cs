/*
 * What the two labels of ResultDoubleLabel share: a UILabel that slams in and rolls its number up
 * from 0 (the fanfare's tally, which then sends rolledEvent), or fades in showing the number, and
 * hides. A shown label raises hasCompletedShowingEvent after SHOW_TIME seconds on screen.
 */
using System;
using UnityEngine;

public abstract class ResultLabel : MonoBehaviour, IResultLabel
{
	private const float SHOW_TIME = 3f;
	private const float TWEEN_TIME = 0.25f;
	private const float SLAM_SCALE = 3f;
	protected const int ROLL_TICKS = 40;

	public event Action hasCompletedShowingEvent;

	[SerializeField] protected UILabel label;

	protected abstract PEvent rolledEvent { get; }
	protected abstract string valueText();
	protected abstract void roll( Action _done );
	protected abstract void stopRoll();

	void Awake()
	{
		label.enabled = false;
	}

	public void showSlamIn( ResultLabelDisplayOption _option = ResultLabelDisplayOption.Animate )
	{
		show();
		label.text = "0";
		if( _option == ResultLabelDisplayOption.Animate )
		{
			label.transform.localScale = Vector3.one * SLAM_SCALE;
			TweenScale.Begin( label.gameObject, TWEEN_TIME, Vector3.one );
		}
		roll( () => {
			Lantalin.dispatchEvent( new PEventObject( rolledEvent ) );
			Invoke( "completeShowing", SHOW_TIME );
		} );
	}

	public void showFadeIn( ResultLabelDisplayOption _option = ResultLabelDisplayOption.Animate )
	{
		show();
		label.text = valueText();
		if( _option == ResultLabelDisplayOption.Animate )
		{
			label.alpha = 0f;
			TweenAlpha.Begin( label.gameObject, TWEEN_TIME, 1f );
		}
		Invoke( "completeShowing", SHOW_TIME );
	}

	public void hide( ResultLabelDisplayOption _option = ResultLabelDisplayOption.Animate )
	{
		CancelInvoke();
		stopRoll();
		if( _option == ResultLabelDisplayOption.Animate && label.enabled )
		{
			TweenAlpha.Begin( label.gameObject, TWEEN_TIME, 0f );
			Invoke( "disable", TWEEN_TIME );
		}
		else
		{
			disable();
		}
	}

	private void show()
	{
		CancelInvoke();
		stopRoll();
		label.enabled = true;
		label.alpha = 1f;
		label.transform.localScale = Vector3.one;
	}

	private void disable()
	{
		label.enabled = false;
	}

	private void completeShowing()
	{
		if( hasCompletedShowingEvent != null )
			hasCompletedShowingEvent();
	}
}
