/*
 * Shows the recording toggle button on the shop, boost selection and free trial screens, and hides
 * it in game, in the store kit and on the menu. Tutorials turn recording off.
 */
using UnityEngine;

public class ReplayModule : AbstractModule{
	
	public override void handleEvent (PEventObject _thisEvent)
	{
		switch( _thisEvent.m_event ){
		
		case PEvent.EnterShop:
		case PEvent.EnterBoostSelection: 
		case PEvent.EnterFreeTrialDisplay:
			RecordingToggleButton.show();
			break;
		
		case PEvent.EnterGame:
		case PEvent.OpenStoreKit:
			RecordingToggleButton.hide();
			break;
			
		case PEvent.EnterTutorial:
			ValvorioKamcord.setRecordingEnabled(false);
			break;
			
		case PEvent.EnterMenu:
			RecordingToggleButton.hide();
			// Only an exact count of 1 turns recording back on, which is the first menu visit
			// after the first counted round.
			if( SaveManager.loadValueInt( "RoundCount" ) == 1 ){
				ValvorioKamcord.setRecordingEnabled(true);
			}
			break;
			
		}
	}
}
