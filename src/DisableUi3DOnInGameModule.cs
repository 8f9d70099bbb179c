/*
 * Turns the 3D UI camera off when a game starts and back on when the game exits, driven only by
 * those two events.
 */
using UnityEngine;

public class DisableUi3DOnInGameModule : AbstractModule
{
	#region Unity Functions
	public override void Awake()
	{
		base.Awake();
	}
	#endregion

	#region Handle Event Functions
	public override void handleEvent(PEventObject thisEvent)
	{
		switch (thisEvent.m_event)
		{
		case PEvent.StartGame:
			T3D.getCamera().enabled = false;
			break;
		
		case PEvent.ExitGame:
			T3D.getCamera().enabled = true;
			break;
		}	
	}
	#endregion
}
