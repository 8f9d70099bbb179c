/*
 * Shop toggle for one room pack with Locked, Unlocked and Selected states. Clicks buy a locked
 * pack after a confirmation dialog, or switch an owned pack between selected and unselected. Each
 * state change is mirrored through setToggle, the label colour and the price visibility. A
 * purchase deducts the price and saves the pack's state.
 */
using UnityEngine;

public class RoomPackToggleButton : TNGToggleButton 
{
	private const string CONFIRMATION_TITLE = "Are you sure?";
	private const string CONFIRMATION_MESSAGE_NAME_PRICE = "Do you want to buy the {0} for {1} Coins?";

	private const string CONFIRMATION_POSITIVE = "BUY";
	private const string CONFIRMATION_NEGATIVE = "Cancel";

	[SerializeField]
	private RoomPackData data;

	[SerializeField]
	private UILabel m_label;

	[SerializeField]
	private UISprite m_sprite;

	[SerializeField]
	private UILabel m_priceLabel;

	/// <summary>
	/// Static, so one pending dialog blocks clicks on every pack button, not just the one that
	/// opened it; only the dialog's answers clear it.
	/// </summary>
	private static ValvorioDialog ongoingConfirmationDialog = null;
	
	/// <summary>
	/// Both hold default Color values until setLabelColors runs, so call it before relying on
	/// updateToggleState for colour.
	/// </summary>
	private Color labelColorOn;
	private Color labelColorOff;
	
	//-----------------------------------------------------------------------------
	private void Awake()
	{
		if( m_label == null )
		{
			m_label = gameObject.GetComponentInChildren<UILabel>();
		}

		// State is loaded before the first refresh so the toggle, colour and price match the saved
		// pack.
		data.loadState();
		updateToggleState();
	}

	//-----------------------------------------------------------------------------
	public RoomPackData getData()
	{
		return data;
	}
	
	//-----------------------------------------------------------------------------
	public void setData( RoomPackData _data )
	{
		data = _data;
		
		m_label.text = _data.getName().ToUpperInvariant();
		m_priceLabel.text = "$" + _data.getUnlockPrice().ToString();

		m_sprite.spriteName = _data.getSpriteName();

		updateToggleState();
	}

	//-----------------------------------------------------------------------------
	public void updateToggleState() 
	{
		RoomPackData.RoomPackState state = data.getState();
		
		// Selected is the only toggled-on state; the price shows and the off colour applies only
		// while Locked.
		switch( state )
		{
		case RoomPackData.RoomPackState.Selected:
		{
			setToggle(true);
			m_label.color = labelColorOn;
			m_priceLabel.gameObject.SetActive(false);
		}
		break;
		case RoomPackData.RoomPackState.Unlocked:
		{
			setToggle(false);
			m_label.color = labelColorOn;
			m_priceLabel.gameObject.SetActive(false);
		}
		break;
		case RoomPackData.RoomPackState.Locked:
		{
			setToggle(false);
			m_label.color = labelColorOff;
			m_priceLabel.gameObject.SetActive(true);
		}
		break;
		}
		
	}
	
	//-----------------------------------------------------------------------------
	public override void OnClick()
	{		
		if( ongoingConfirmationDialog != null )
		{
			return;
		}
		
		AudioController.Play( "ButtonPress" );

		// Locked buys if the balance covers the price and otherwise raises NoCoins; Unlocked
		// becomes Selected and Selected goes back to Unlocked.
		if( data.getState() == RoomPackData.RoomPackState.Locked )
		{
			if( CoinModule.checkBalance( data.getUnlockPrice() ) )
			{
				confirmPurchase();
			}
			else
			{
				Lantalin.dispatchEvent( new PEventObject( PEvent.NoCoins ) );
			}
		}
		else if( data.getState() == RoomPackData.RoomPackState.Unlocked )
		{
			data.SetState(RoomPackData.RoomPackState.Selected);
			updateToggleState();
		}
		else
		{
			data.SetState(RoomPackData.RoomPackState.Unlocked);
			updateToggleState();
		}

		// Runs on every unblocked click, including the locked path where the dialog has only been
		// opened, so buttonClicked listeners fire before any purchase is answered.
		base.OnClick();
	}
	
	//-----------------------------------------------------------------------------
	public void setLabelColors(Color _labelOn, Color _labelOff)
	{
		labelColorOn = _labelOn;
		labelColorOff = _labelOff;
	}

	//-----------------------------------------------------------------------------
	private void confirmPurchase() 
	{
		string message = null;
		
		string confirmationTitle = string.Format(CONFIRMATION_TITLE);
		
		int price = data.getUnlockPrice();
		
		// Example: long name "deluxe rooms" priced 250 gives "Do you want to buy the DELUXE ROOMS
		// for 250 Coins?".
		message = string.Format(CONFIRMATION_MESSAGE_NAME_PRICE, data.getLongName().ToUpperInvariant(), price);

		ongoingConfirmationDialog = new ValvorioDialog(CONFIRMATION_POSITIVE, CONFIRMATION_NEGATIVE);
		ongoingConfirmationDialog.positiveEvent += confirmationPositive;
		ongoingConfirmationDialog.negativeEvent += confirmationNegative;
		
		ongoingConfirmationDialog.show(confirmationTitle, message);
	}
	
	//-----------------------------------------------------------------------------
	private void clearOngoingConfirmationDialog()
	{
		if (ongoingConfirmationDialog != null)
		{
			ongoingConfirmationDialog.positiveEvent -= confirmationPositive;
			ongoingConfirmationDialog.negativeEvent -= confirmationNegative;
		}
		
		// Handlers are removed before the static is nulled, so the old dialog can no longer call
		// into this button.
		ongoingConfirmationDialog = null;
	}
	
	//-----------------------------------------------------------------------------
	private void confirmationPositive()
	{
		data.SetState(RoomPackData.RoomPackState.Selected);
		updateToggleState();

		EffectLibrary.getObject("BuyEffect2", transform.position, true);
		
		Lantalin.dispatchEvent( new MessagePEventObject( PEvent.EffectAudio, "ItemUnlock" ) );
		
		int price = data.getUnlockPrice();
		
		// A negative amount sent as CoinsReceived takes the price off the balance.
		Lantalin.dispatchEvent( new CoinPEventObject( PEvent.CoinsReceived, -price, false, false ) );
		
		data.saveState();
		
		clearOngoingConfirmationDialog();
	}
	
	//-----------------------------------------------------------------------------
	private void confirmationNegative()
	{
		clearOngoingConfirmationDialog();
	}
}
