/*
 * Turns ads off through the ad manager whenever any store item purchase event arrives, whatever
 * channel number it carries.
 */
using UnityEngine;

public class AdRemovalModule : AbstractModule 
{
	public override void handleEvent( PEventObject _thisEvent ) 
	{
		PEvent eventEvent = _thisEvent.m_event;
		
		switch( eventEvent )
		{
		case PEvent.PurchasedStoreItem:
		{
			IntPEventObject eInt = (IntPEventObject)_thisEvent;
			int channelNumber = eInt.m_int;
			
			ValvorioAdManager.disableAds();
			break;
		}
		}
	}

}
