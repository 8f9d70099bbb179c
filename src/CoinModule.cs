/*
 * The coin wallet. It keeps the saved "Coins": coins received (spending arrives as a negative
 * count) and the cost of bought items change it, and CoinView shows the new balance. Coins earned
 * in a round are counted from its start as "LastCoins". Short of coins, the store button asks for
 * attention.
 */
using UnityEngine;

public class CoinModule : AbstractModule
{
	public static bool checkBalance( int _price )
	{
		return SaveManager.loadValueInt( DataKeys.COINS ) >= _price;
	}

	void Start()
	{
		CoinView.enableIAP();
	}

	public override void handleEvent( PEventObject thisEvent )
	{
		switch( thisEvent.m_event )
		{
			case PEvent.EnterGame:
				SaveManager.saveValue( DataKeys.LAST_GAME_COINS, 0 );
				break;
			case PEvent.CoinsReceived:
				CoinPEventObject coins = (CoinPEventObject)thisEvent;
				if( coins.isInGameEarnedCoin )
				{
					SaveManager.addToValue( DataKeys.LAST_GAME_COINS, coins.coinCount );
				}
				addCoins( coins.coinCount );
				break;
			case PEvent.BoughtItem:
				addCoins( -( (IntPEventObject)thisEvent ).m_int );
				break;
			case PEvent.NoCoins:
				IAPButton.attention();
				break;
		}
	}

	private static void addCoins( int _amount )
	{
		SaveManager.addToValue( DataKeys.COINS, _amount );
		CoinView.setAmount( SaveManager.loadValueInt( DataKeys.COINS ) );
	}
}
