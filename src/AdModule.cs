/*
 * Drives ad display and the coin gift. Start loads a round-count baseline and the ads-removed
 * flag. handleEvent then reacts to menu, level and ad events. The coin gift is a coroutine, so
 * ExitMenu and hideClippy, which stop all coroutines, cancel a gift still in its one-second delay.
 * The fanfare parameter is set by its own event and reset on EnterLevelSelection and EnterMenu.
 */
using UnityEngine;
using System.Collections;

public class AdModule : AbstractModule 
{
	const float COIN_GIFT_DELAY = 1f;

	static bool mayShowPreroll;

	private bool mayShowCoinGuy = false;

	private GameObject clippyObject;

	private bool adsDisabled;

	private int fanfareParameter;

	static bool needToShowStartupAd = true;

	public override void Awake()
	{
		base.Awake();
		mayShowCoinGuy = false;
	}

	void Start()
	{
		needToShowStartupAd = false;
		ValvorioAdManager.init();
		// Baseline for the EnterMenu comparison; without it the first menu visit would compare
		// against zero and offer a gift whenever any rounds were saved.
		lastRound = SaveManager.loadValueInt( "RoundCount" );
		
		if( SaveManager.loadValueBool("adsRemoved") == true )
		{
			disableAds();
		}
	}

	private int lastRound = 0;

	public override void handleEvent( PEventObject _thisEvent )
	{
		PEvent eventEvent = _thisEvent.m_event;

		switch( eventEvent )
		{
		case PEvent.AdsRemoved:
		{
			disableAds();
			break;
		}
		case PEvent.OpenMoreGames:
		{
			ValvorioAdManager.showMoreApps();
			break;
		}
		case PEvent.OpenCoinGuyAdvert:
		{
			AdDisplayResult adResult = ValvorioAdManager.show(AdPlacement.CoinGuy, AdDisplayResult.IncentivizedShown);
			// Coins and the coin rain are granted only when the ad manager reports the
			// incentivized ad as shown; any other result just hides the helper object.
			if( adResult == AdDisplayResult.IncentivizedShown )
			{
				rewardFromAdCallback();
			}

			hideClippy();

			break;
		}
		case PEvent.EnterLevelSelection:
		{
			fanfareParameter = 0;
			ValvorioAdManager.abortIncomingAdDisplay();
			hideClippy();
			break;
		}
		case PEvent.CompletedAchievement:
		{
			mayShowCoinGuy = false;
			break;
		}
		case PEvent.SplashEndingWithAd:
		{
			showPreRoll();
			break;
		}
		case PEvent.FanfareParameter:
		{
			IntPEventObject e = (IntPEventObject)_thisEvent;
			
			fanfareParameter = e.m_int;
			break;
		}
		case PEvent.EnterMenu:
		{
			// A round played since the last visit, and no fanfare to celebrate: a gift box once the menu is in.
			int round = SaveManager.loadValueInt( "RoundCount" );
			if( round > lastRound && fanfareParameter == 0 && adsDisabled == false )
			{
				StartCoroutine( showCoinGift() );
			}
			// Example: lastRound 5, stored count 6, no fanfare, ads on: a gift appears one second
			// later and lastRound becomes 6, so another visit without playing gives nothing.
			lastRound = round;
			fanfareParameter = 0;
			break;
		}
		case PEvent.ExitMenu:
		{
			hideClippy();
			ValvorioAdManager.abortIncomingAdDisplay();
			if( adsDisabled == true )
			{
				break;
			}
		
			StopAllCoroutines();
			break;
		}
		}
	}

	private void showPreRoll()
	{
		ValvorioAdManager.show(AdPlacement.Preroll, AdDisplayResult.NormalShown);
	}	
	
	private IEnumerator showCoinGift()
	{
		yield return new WaitForSeconds( COIN_GIFT_DELAY );
		CoinGift_NGUI.createPrefabInstance();
	}

	private void rewardFromAdCallback()
	{
		Lantalin.dispatchEvent( new CoinPEventObject( PEvent.CoinsReceived, Constants.REWARD_AMOUNT_FROM_AD, false, false ) );
		
		T3D.instantiate("CoinRain", null, null);
	}


	private void disableAds()
	{
		if( adsDisabled == true )
		{
			return;
		}

		adsDisabled = true;
	}

	private void hideClippy()
	{
		StopAllCoroutines();
		T3D.safeDestroy( ref clippyObject );
	}
}
