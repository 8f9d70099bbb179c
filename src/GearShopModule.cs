/*
 * The shop screen (LantalinState.Shop): entering it shows its sections (GearShopTabs), the coins
 * and the back and forward buttons; back (also the back key) returns to the menu, forward goes on
 * to the boosts before a round. Short of coins, the shop's title says so for a moment.
 */
using UnityEngine;

public class GearShopModule : AbstractModule
{
	// How much bigger the 3D shop items stand on the 2D layer than on a reference screen.
	public static float relativeScaleFactorTM = 1f;

	public override void handleEvent (PEventObject thisEvent) {
		switch( thisEvent.m_event )
		{
			case PEvent.EnterShop:
				GearShopTabs.instance.show();
				CoinView.show();
				MenuBackButton.show();
				MenuBackButton.pressedEvent -= onBack;
				MenuBackButton.pressedEvent += onBack;
				MenuForwardButton.show();
				MenuForwardButton.pressedEvent -= onForward;
				MenuForwardButton.pressedEvent += onForward;
				BackStack.addCallback( onBack );
				break;
			case PEvent.ExitShop:
				BackStack.cancelCurrentCallback();
				MenuBackButton.pressedEvent -= onBack;
				MenuBackButton.hide();
				MenuForwardButton.pressedEvent -= onForward;
				MenuForwardButton.hide();
				CoinView.hide();
				GearShopTabs.instance.hide();
				break;
			case PEvent.NoCoins:
				if( Lantalin.instance.state == LantalinState.Shop )
				{
					GearShopTabs.instance.setTransientTitle( "NOT ENOUGH COINS" );
				}
				break;
		}
	}

	public override void OnDestroy()
	{
		MenuBackButton.pressedEvent -= onBack;
		MenuForwardButton.pressedEvent -= onForward;
		base.OnDestroy();
	}

	private void onBack()
	{
		Lantalin.instance.changeStateTo( LantalinState.Menu );
	}

	private void onForward()
	{
		Lantalin.instance.changeStateTo( LantalinState.BoostSelection );
	}
}
