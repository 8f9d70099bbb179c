/*
 * Drives the loading chain behind the splash screen, one event at a time. EnterSplash loads weapon
 * data, initialises weapons and coins, and raises LantalinLoadToSplashComplete. After game load,
 * room loading is requested 0.1 s later; room completion requests audio, and audio completion
 * starts the title animation. Then a RoundCount of 0 goes straight to Game; any other count
 * dispatches SplashEndingWithAd and goes to Menu. The camera clears to a solid colour during the
 * splash and to depth only after ExitSplash.
 */
using UnityEngine;
using System.Collections;
using System;

public class SplashModule : AbstractModule
{

    public SplashModule() { }

    public static event System.Action LantalinLoadToSplashComplete;

    public void Start() {
        Camera.main.clearFlags = CameraClearFlags.SolidColor;
    }

    public override void handleEvent( PEventObject thisEvent ) {
		switch( thisEvent.m_event ) {
			case PEvent.EnterSplash:
				Camera.main.clearFlags = CameraClearFlags.SolidColor;
				WeaponData.loadWeaponData();
				WeaponManager.initialize();
				CoinSpawner.oneTimeInitialization();
				// Invoking an event with no subscribers throws, hence the null check.
				if( LantalinLoadToSplashComplete != null ) {
					LantalinLoadToSplashComplete();
				}
				break;
			case PEvent.LoadStateGameComplete:
				StartCoroutine( onGameLoadComplete() );
				break;
			case PEvent.LoadStateRoomsComplete:
				Lantalin.dispatchEvent( new PEventObject( PEvent.LoadStateAudio ) );
				break;
			case PEvent.LoadStateAudioComplete:
				onAudioLoadComplete();
				break;
			case PEvent.ExitSplash:
				Camera.main.clearFlags = CameraClearFlags.Depth;
				break;
		}
    }

	private void runFirstTimeGame() {
		PowerupSpawner.powerupsEnabled = true;
		CoinSpawner.setCoinsAllowed( true );
		Lantalin.instance.changeStateTo( LantalinState.Game );
	}

    private void onAudioLoadComplete() {
        StartCoroutine( splashAnimation() );
    }

    private IEnumerator onGameLoadComplete() {
		yield return new WaitForSeconds( .1f );
		Lantalin.dispatchEvent( new PEventObject( PEvent.LoadStateRooms ) );
    }

    private IEnumerator splashAnimation() {
        SplashTitleSprite.animateOnceAndDestroy();
		// The state change waits 0.51 s after the title animation starts.
		yield return new WaitForSeconds( .51f );
		
		// A RoundCount of 0 is treated as a first launch and skips the menu and the ad event.
		if( SaveManager.loadValueInt( "RoundCount" ) == 0 ) {
			runFirstTimeGame();
		} else  {
			PowerupSpawner.powerupsEnabled = true;
			CoinSpawner.setCoinsAllowed( true );
    		Lantalin.dispatchEvent( new PEventObject( PEvent.SplashEndingWithAd ) );
			Lantalin.instance.changeStateTo( LantalinState.Menu );
		}
    }
}
