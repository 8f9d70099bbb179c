/*
 * A locked button: a press only dispatches ButtonLocked, and the base class's gating flags and
 * events are bypassed.
 */
using UnityEngine;

public class T3DDisabledButton : T3DButton
{
	protected override void onButtonRelease ()
	{
	}

	public override void handleTouch( TouchDataObject _touchDataObject)
	{
		switch(_touchDataObject.touchEventType)
		{
			case TouchEventType.press:
				Lantalin.dispatchEvent(new PEventObject(PEvent.ButtonLocked));
				break;
		}
	}
}
