/*
 * Handles store events: the listed purchase and store-kit events are accepted without action, and
 * entering the shop checks the coin balance against the 500-coin reminder limit.
 */
using UnityEngine;

public class ValvorioAppingtonModule : AbstractModule 
{
	const int LOW_COINS_REMINDER_LIMIT = 500;

	public override void handleEvent ( PEventObject _thisEvent ) 
	{
		PEvent eventEvent = _thisEvent.m_event;
		
		switch( eventEvent )
		{
		case PEvent.OpenStoreKit:
		case PEvent.BuyCoinDoubler:
		case PEvent.BuyCoinMagnet:
		case PEvent.BuyStoreItem:
		{
			break;
		}
		case PEvent.EnterShop:
		{
			SpecialRoundType roundType = FreeTrialDisplayModule.lastRoundType;
			
			CoinModule.checkBalance( LOW_COINS_REMINDER_LIMIT );
			
			break;
		}

		}
	}
}
