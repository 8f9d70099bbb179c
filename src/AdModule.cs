using UnityEngine;

public class AdModule : AbstractModule 
{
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
	
	private void rewardFromAdCallback()
	{
		Lantalin.dispatchEvent( new CoinPEventObject( PEvent.CoinsReceived, 25, false, false ) );
		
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
