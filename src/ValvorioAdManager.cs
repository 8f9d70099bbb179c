/*
 * The game's one door to the ad services: the networks (AppLovin, PlayHaven) first, then the
 * house test ads. show displays the first ad a service has ready for the placement and answers the
 * given result, or Fail when none is ready or ads were removed; the caller goes on either way.
 * Removing ads is saved ("adsRemoved") and announced with AdsRemoved.
 */
using UnityEngine;

public static class ValvorioAdManager
{
	private const string MORE_APPS_URL = "http://www.studio.example";

	private static IAdService[] services = new IAdService[0];
	private static bool adsDisabled;

	// Made again with each scene, as the services keep objects of the scene.
	public static void init()
	{
		adsDisabled = SaveManager.loadValueBool( DataKeys.ADS_REMOVED );
		services = new IAdService[] { new AdServiceAppLovinMulti(), new AdServicePlayHavenAndroid(), new AdServiceAppingtonTest() };
		foreach( IAdService service in services )
		{
			service.init();
		}
	}

	public static AdDisplayResult show( AdPlacement _placement, AdDisplayResult _result )
	{
		if( adsDisabled )
		{
			return AdDisplayResult.Fail;
		}
		foreach( IAdService service in services )
		{
			if( service.hasAdReady( _placement ) )
			{
				Debug.Log( "Ad for " + _placement + " from " + service.getName() );
				service.showAd( _placement );
				return _result;
			}
		}
		return AdDisplayResult.Fail;
	}

	public static void showMoreApps()
	{
		Application.OpenURL( MORE_APPS_URL );
	}

	// An ad is displayed at once when one is ready, so no display is ever still to come.
	public static void abortIncomingAdDisplay() { }

	public static void disableAds()
	{
		adsDisabled = true;
		SaveManager.saveValue( DataKeys.ADS_REMOVED, true );
		Lantalin.dispatchEvent( new PEventObject( PEvent.AdsRemoved ) );
	}

	public static void cacheInterstitials( AdPlacement _placement )
	{
		if( adsDisabled )
		{
			return;
		}
		foreach( IAdService service in services )
		{
			service.cacheAd( _placement );
		}
	}
}
