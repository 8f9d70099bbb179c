/*
 * The store screen (LantalinState.IAPStore): a card a product, priced once the store has the
 * product on sale, and the restore button. Closing it, or the back button, returns to the screen
 * the store was opened from.
 */
using UnityEngine;

public class IAPView : MonoBehaviour
{
	public static IAPView instance;

	[SerializeField] private IAPCard[] cards;

	private LantalinState returnState;

	public void show( LantalinState _returnState )
	{
		returnState = _returnState;
		gameObject.SetActive( true );
		CoinView.show();
		BackStack.addCallback( close );
		Lantalin.dispatchEvent( new PEventObject( PEvent.OpenStoreKit ) );
	}

	public void close()
	{
		BackStack.cancelCurrentCallback();
		gameObject.SetActive( false );
		CoinView.hide();
		Lantalin.instance.changeStateTo( returnState );
	}

	public void setPrice( ValvorioIAP _product, string _cost )
	{
		foreach( IAPCard card in cards )
		{
			if( card.productType == _product )
			{
				card.setAsActive( _cost );
			}
		}
	}
}
