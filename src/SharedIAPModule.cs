/*
 * The store's side shared by the platforms: the platform module (StoreKitGoogleModule,
 * StoreKitAmazonModule) lists the products with its store's ids. The store screen's cards get the
 * prices of the products on sale; the buy events ask the billing service, and only a purchase it
 * reports paid grants what the product gives (coins, or the saved flag of the coin doubler, the
 * speed boots or the mega party) and is announced with PurchasedStoreItem and
 * iapPurchaseCompletedEvent. A restore grants again the flags of the products found owned.
 */
using System;
using System.Linq;
using UnityEngine;

public abstract class SharedIAPModule : AbstractModule
{
	public static event Action<ValvorioIAP> iapPurchaseCompletedEvent;

	private ValvorioIAPItem[] items;

	protected abstract ValvorioIAPItem[] createItems();

	void Start()
	{
		items = createItems();
		Billing.queryProducts( items.Select( i => i.productID ).ToArray(), onProductsAvailable );
	}

	public override void handleEvent( PEventObject _thisEvent )
	{
		switch( _thisEvent.m_event )
		{
			case PEvent.BuyStoreItem:
				buy( (ValvorioIAP)( (IntPEventObject)_thisEvent ).m_int );
				break;
			case PEvent.BuyCoinDoubler:
				buy( ValvorioIAP.CoinDoubler );
				break;
			case PEvent.BuySpeedBoots:
				buy( ValvorioIAP.SpeedBoots );
				break;
			case PEvent.BuyMegaParty:
				buy( ValvorioIAP.MegaParty );
				break;
			case PEvent.RestorePurchases:
				Billing.restore( onRestored );
				break;
		}
	}

	private ValvorioIAPItem find( string _productID )
	{
		return items.FirstOrDefault( i => i.productID == _productID );
	}

	private void onProductsAvailable( string[] _productIDs )
	{
		foreach( string id in _productIDs )
		{
			ValvorioIAPItem item = find( id );
			IAPView.instance.setPrice( item.productType, item.cost );
		}
	}

	private void buy( ValvorioIAP _product )
	{
		ValvorioIAPItem item = items.First( i => i.productType == _product );
		Billing.purchase( item.productID, onPaid, onUnpaid );
	}

	private void onUnpaid( string _productID )
	{
		Debug.Log( "Purchase not paid: " + _productID );
	}

	private void onPaid( string _productID )
	{
		ValvorioIAPItem item = find( _productID );
		switch( item.productType )
		{
			case ValvorioIAP.CoinDoubler:
				SaveManager.saveValue( DataKeys.COIN_DOUBLER_ENABLED, true );
				CoinView.hideCoinDoublerButton();
				break;
			case ValvorioIAP.SpeedBoots:
				SaveManager.saveValue( DataKeys.SPEED_BOOST_ENABLED, true );
				break;
			case ValvorioIAP.MegaParty:
				SaveManager.saveValue( DataKeys.FRENZY_BONUS_ENABLED, true );
				break;
			default:
				Lantalin.dispatchEvent( new CoinPEventObject( PEvent.CoinsReceived, item.coinValue, false, true ) );
				break;
		}

		Lantalin.dispatchEvent( new IntPEventObject( PEvent.PurchasedStoreItem, (int)item.productType ) );
		if( iapPurchaseCompletedEvent != null )
		{
			iapPurchaseCompletedEvent( item.productType );
		}
	}

	// Coins are used up when bought; the other products stay the player's.
	private void onRestored( string[] _productIDs )
	{
		foreach( string id in _productIDs )
		{
			if( find( id ).coinValue == 0 )
			{
				onPaid( id );
			}
		}
	}
}
