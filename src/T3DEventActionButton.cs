/*
 * On release, dispatches ButtonRelease, then runs an optional callback, then dispatches the event
 * given to setEvent unless that event is null or None.
 */
using UnityEngine;
using System;

public class T3DEventActionButton : T3DButton
{
	private PEventObject pEventObject;
    private Action OnButtonPress = null;	
	
	public void setEvent ( PEventObject _pEventObject )
	{
		pEventObject = _pEventObject;
	}
    public void SetOnButtonPress(Action _callBack)
    {
        OnButtonPress = _callBack;
    }
    public void SetCoolDown(float _cooldowntime)
    {
        cooldownTime = _cooldowntime;
    }
    public override void destroy()
    {
        // The callback is dropped before destruction so this button no longer holds it.
        OnButtonPress = null;
        base.destroy();
    }

	protected override void onButtonRelease ()
	{
		Lantalin.dispatchEvent(new PEventObject(PEvent.ButtonRelease));

        if(OnButtonPress != null)
        {
            OnButtonPress();
        }
		
		if (pEventObject != null && pEventObject.m_event != PEvent.None ) 
		{
			Lantalin.dispatchEvent(pEventObject);
		}
	}
}
