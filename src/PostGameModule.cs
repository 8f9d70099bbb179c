/*
 * On EnterPostGame, at once switches Lantalin to the Menu state.
 */
using UnityEngine;

public class PostGameModule : AbstractModule{
	
	public override void handleEvent (PEventObject _thisEvent) {
		switch( _thisEvent.m_event ){
		
		case PEvent.EnterPostGame:
			Lantalin.instance.changeStateTo( LantalinState.Menu );
			break;
		}
	}
	
}
