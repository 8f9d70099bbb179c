/*
 * On release, dispatches ButtonRelease and then the event set with setEvent, skipping the second
 * when it is null or PEvent.None.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

public class T3DEventButton : T3DButton
{
	private PEventObject pEventObject;
	
	public void setEvent ( PEventObject _pEventObject )
	{
		pEventObject = _pEventObject;
	}

	protected override void onButtonRelease ()
	{
		Lantalin.dispatchEvent(new PEventObject(PEvent.ButtonRelease));
		
		if (pEventObject != null && pEventObject.m_event != PEvent.None )
		{
			Lantalin.dispatchEvent(pEventObject);
		}
	}
}
