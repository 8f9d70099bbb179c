/*
 * Runs the coin doubler trial screen. Entering it shows the trial view and the back and forward
 * buttons, plays a timed run of sounds, and saves the "Coindoubler_free" flag as true. Going to
 * the shop or level selection, or reaching game over, clears that flag. EnterGame reads the flag
 * into the static lastRoundType, so the free coin doubler only applies to a round started while
 * the flag is still set.
 */
using UnityEngine;
using System.Collections;

public class FreeTrialDisplayModule : AbstractModule {

	/// <summary>
	/// Static so other code can read which kind of round is running. It is rewritten on every
	/// EnterGame, from the saved flag alone.
	/// </summary>
	public static SpecialRoundType lastRoundType = SpecialRoundType.Normal;

	public override void handleEvent( PEventObject thisEvent ){
	
		switch ( thisEvent.m_event ){
		
		case PEvent.EnterFreeTrialDisplay:
			// Stops any sequence still running from an earlier entry, so re-entering starts the
			// sounds and the flag save over again.
			StopAllCoroutines();
			StartCoroutine( showButtons() );
			// ExitFreeTrialDisplay cancels this callback again, so each entry must be paired with
			// an exit.
			BackStack.addCallback( onBack );

			CoinDoublerTrialView.show();
			MenuBackButton.show();
			MenuBackButton.pressedEvent -= onBack; // Make sure there is only one listener.
			MenuBackButton.pressedEvent += onBack;
			MenuForwardButton.show();
			MenuForwardButton.pressedEvent -= onForward; // Make sure there is only one listener.
			MenuForwardButton.pressedEvent += onForward;
			break;
			
		// Any of these events ends the free trial by clearing the saved flag.
		case PEvent.EnterShop:
		case PEvent.GameOver:
		case PEvent.EnterLevelSelection:
			disableFreeRuns();
			break;

		case PEvent.ExitFreeTrialDisplay:
			CoinDoublerTrialView.hide();
			BackStack.cancelCurrentCallback();
			// If the exit comes within the first 0.25 seconds of entering, this stops showButtons
			// before it saves the flag, so no free run is granted.
			StopAllCoroutines();
			MenuBackButton.pressedEvent -= onBack;
			MenuBackButton.hide();
			MenuForwardButton.pressedEvent -= onForward;
			MenuForwardButton.hide();
			break;
			
		case PEvent.Resume:
			break;
			
		case PEvent.EnterGame:
			if( SaveManager.loadValueBool( "Coindoubler_free" ) ){
				lastRoundType = SpecialRoundType.FreeCoinDoubler;
			}else{
				lastRoundType = SpecialRoundType.Normal;
			}
			break;
			
		case PEvent.PurchasedStoreItem:
			int storeItemType = (thisEvent as IntPEventObject).m_int;
			if( CoinDoublerTrialView.isShown && storeItemType == 4 ){ // type 4, that is, the coin doubler type from shop.cs.
				// Buying the coin doubler while the trial view is up takes the player forward into
				// the game, as if the forward button had been pressed.
				MenuForwardButton.simulatePress();
			}
			break;
		}
	}
	
	private void onBack(){
		Lantalin.instance.changeStateTo( LantalinState.BoostSelection );
	}
	
	private void onForward(){
		Lantalin.instance.changeStateTo( LantalinState.Game );
	}

	private void disableFreeRuns(){
		SaveManager.saveValue( "Coindoubler_free", false );
	}

	private IEnumerator showButtons(){
		yield return new WaitForSeconds( 0.25f ); // Wait for the buttons getting hidden.
		
		// The six sounds are dispatched at 0.1, 0.35, 0.6, 0.85, 1.1 and 1.35 seconds. No yield
		// comes between the calls, so the flag is saved right after they are queued.
		const float delayAddition = 0.25f;
		float delay = 0.1f;
		dispatchDelayedEvent( delay, new MessagePEventObject( PEvent.EffectAudio, "SlamInScreen" ) );
		delay += delayAddition;
		dispatchDelayedEvent( delay, new MessagePEventObject( PEvent.EffectAudio, "CoinsReceived" ) );
		delay += delayAddition;
		dispatchDelayedEvent( delay, new MessagePEventObject( PEvent.EffectAudio, "CoinsReceived" ) );
		delay += delayAddition;
		dispatchDelayedEvent( delay, new MessagePEventObject( PEvent.EffectAudio, "CoinsReceived" ) );
		delay += delayAddition;
		dispatchDelayedEvent( delay, new MessagePEventObject( PEvent.EffectAudio, "CoinsReceived" ) );
		delay += delayAddition;
		dispatchDelayedEvent( delay, new MessagePEventObject( PEvent.EffectAudio, "CoinCountDing" ) );

		// Save the "trial" data.
		SaveManager.saveValue( "Coindoubler_free", true );
	}
}
