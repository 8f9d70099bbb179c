/*
 * Runs the boost selection screen and turns saved boost counts into the active boosts for a round.
 * EnterBoostSelection shows the boosts menu and, after a short delay, the back and forward
 * buttons; ExitBoostSelection unhooks and hides them. On StartCountdown, each boost with a
 * positive saved state is consumed once and its use is counted. The consumed boosts, or null if
 * there were none, are then raised through activeBoostsSetEvent. The forward button leads to the
 * game or, on qualifying rounds, to a free trial display.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BoostSelectModuleNGUI : AbstractModule
{
	const string TITLE_TEXT = "SELECT BOOSTS";
	const int TRIAL_ROUND_INTERVAL = 5;
	
	/// <summary>
	/// Subscribers receive the boosts used up for the coming round, or null when none were active.
	/// </summary>
	public static event System.Action<BoostType[]> activeBoostsSetEvent;
	
	private void createTitle( string _title )
	{
	}
	
	public override void Awake()
	{
		base.Awake();
	}
	
	public override void handleEvent( PEventObject thisEvent )
	{
		switch( thisEvent.m_event )
		{
			case( PEvent.EnterBoostSelection ):
				// Stopping any pending showButtons run first means an earlier entry cannot hook
				// the buttons late.
				StopAllCoroutines();
				createTitle( TITLE_TEXT );
				StartCoroutine( showButtons() );
				BackStack.addCallback( onBackButton );
				break;
			case( PEvent.ExitBoostSelection ):
				StopAllCoroutines();
				MenuBackButton.pressedEvent -= onBackButton;
				MenuBackButton.hide();
				MenuForwardButton.pressedEvent -= onForwardButton;
				MenuForwardButton.hide();
				destroyButtons();
				BackStack.cancelCurrentCallback();
				break;
			case( PEvent.StartCountdown ):
				BoostData[] boostDataArray = new BoostData[] { 
					new BoostData( BoostType.EndBlast ), 
					new BoostData( BoostType.ExtraMultiplier ), 
					new BoostData( BoostType.ExtraTime )
				};
				
				List<BoostType> activeBoostList = new List<BoostType>( 4 );
				
				// The loop runs backwards, so with every boost active the list is ExtraTime,
				// ExtraMultiplier, EndBlast.
				for( int i = boostDataArray.Length - 1; i > -1; i-- )
				{
					BoostData data = boostDataArray[ i ];
					// A positive saved state makes the boost active for this round; one is taken
					// from that state and one is added to the use count.
					if( data.state > 0 )
					{
						activeBoostList.Add( data.boost );
						if( !string.IsNullOrEmpty( data.useCountDataKey ) )
						{
							SaveManager.addToValue( data.useCountDataKey, 1 );
						}
						if( !string.IsNullOrEmpty( data.stateDataKey ) )
						{
							SaveManager.subtractFromValue( data.stateDataKey, 1 );
						}
					}
				}
				
				if( activeBoostsSetEvent != null )
				{
					if( activeBoostList.Count > 0 )
					{
						activeBoostsSetEvent( activeBoostList.ToArray() );
					
					}
					else
					{
						activeBoostsSetEvent( null );
					}
				}
				
				break;
		}
	}
	
	void onForwardButton()
	{
		int roundCount = SaveManager.loadValueInt("RoundCount");
		// For example, with RoundCount 10 (10 % 5 == 0, nonzero) the trial display opens unless
		// "Coindoubler" is saved as true; round 0 never qualifies.
		if( roundCount % TRIAL_ROUND_INTERVAL == 0 && roundCount != 0 && !SaveManager.loadValueBool("Coindoubler"))
		{
			Lantalin.instance.changeStateTo( LantalinState.FreeTrialDisplay );
		}
		else
		{
			Lantalin.instance.changeStateTo( LantalinState.Game );
		}
	}
	
	void onBackButton()
	{
		Lantalin.instance.changeStateTo( LantalinState.Shop );
	}
	
	void onBackButtonStore()
	{
		Lantalin.dispatchEvent(new MessagePEventObject( PEvent.CloseStoreKit, "boost"));
	}
	
	class BoostData
	{
		public string stateDataKey;
		public string useCountDataKey;
		public BoostType boost;
		public int state;
		public int useCount;
		
		/// <summary>
		/// An empty key leaves state or useCount at 0, so that boost is never treated as active.
		/// </summary>
		public BoostData( BoostType _boost )
		{
			boost = _boost;
			stateDataKey = DataKeys.getKeyForBoostState( boost );
			if( !string.IsNullOrEmpty( stateDataKey ) )
			{
				state = SaveManager.loadValueInt( stateDataKey );
			}
			
			useCountDataKey = DataKeys.getKeyForBoostUsesCount( boost );
			if( !string.IsNullOrEmpty( useCountDataKey ) )
			{
				useCount = SaveManager.loadValueInt( useCountDataKey );
			}
		}
	}
	
	void destroyButtons()
	{
		BoostsMenu_NGUI.Hide();
	}
	
	IEnumerator showButtons()
	{
		BoostsMenu_NGUI.Show();
		// If ExitBoostSelection arrives within this 0.25 s wait, StopAllCoroutines cancels it
		// before the buttons are shown or hooked.
		yield return new WaitForSeconds( 0.25f );
		MenuBackButton.show();
		// Removing the handler before adding it keeps one subscription even when the screen is
		// entered repeatedly.
		MenuBackButton.pressedEvent -= onBackButton;
		MenuBackButton.pressedEvent += onBackButton;
		MenuForwardButton.show();
		MenuForwardButton.pressedEvent -= onForwardButton;
		MenuForwardButton.pressedEvent += onForwardButton;
	}
}
