/*
 * Runs a test ad service over four bundled ads. init creates a hidden ad camera and the ad list in
 * shuffled order. cacheAd picks the next ad in turn and loads its material, and showAd takes that
 * cached ad and displays it, so showAd needs a cacheAd call before it. While an ad is up, touches
 * are paused, game audio is muted if it was on, and the Android back button is redirected to close
 * the ad. Whether the ad is tapped, closed with its X or closed with back, adClosedHandler undoes
 * each of these steps.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class AdServiceAppingtonTest : IAdService
{
	#region constants
	
	private const string	SERVICE_NAME			= "AppingtonTest";
	// ad textures directory
	private const string	AD_RESOURCE_PATH		= "AppingtonTestAds";
	// ad prefab path
	private const string	PREFAB_RESOURCE_PATH	= "Prefabs/AppingtonTestAd";
	// camera prefab path
	private const string	CAMERA_RESOURCE_PATH	= "Prefabs/Ad Camera";

	#endregion
	
	#region public fields
	
	/// <summary>
	/// Holds the back-button callback that was active before showAd replaced it; adClosedHandler
	/// restores it and clears this field.
	/// </summary>
	public static System.Action	temporarilyStoredBackAction;
	
	#endregion

	#region private fields
	
	private List<AppingtonTestAd>	ads;
	private AppingtonTestAd			cachedAd;
	private AppingtonTestAd			displayedAd;
	
	// used for ad camera
	private GameObject				adCamera;
	
	/// <summary>
	/// Starts at -1 so the first cacheAd moves it to 0; past the end it wraps, so with four ads the
	/// order runs 0, 1, 2, 3, 0.
	/// </summary>
	private int						lastCachedIndex				= -1;
	/// <summary>
	/// Lets returnGameAudio turn audio back on only when muteGameAudio turned it off.
	/// </summary>
	private bool					wasAudioEnabledWhenAdWasShown	= true;

	#endregion

	#region inner classes
	
	private class AppingtonTestAd
	{
		#region public fields
		
		public event Action adClosedEvent;
		
		public string textureName	= string.Empty;
		public string placementID	= string.Empty;
		public string url			= string.Empty;
		
		#endregion
		
		#region private fields
		
		private Material adMaterial;
		private GameObject gameObject;
		private TouchableCollider callbackButtonPositive;
		private TouchableCollider callbackButtonNegative;
		
		/// <summary>
		/// Makes openAndConvert and destroy act once per display, so adClosedEvent fires once even
		/// if several close paths trigger.
		/// </summary>
		private bool isDestroyed;
		
		#endregion

		#region constructor

		public AppingtonTestAd(string _textureName, string _placementID, string _url)
		{
			textureName = _textureName;
			placementID = _placementID;
			url = _url;
		}
		
		#endregion
		
		#region public methods
		
		// caches everything possible
		public void cacheTexture()
		{
			// destroy unloads this material, so cacheTexture has to run again before the same ad
			// can be displayed a second time.
			adMaterial = Resources.Load<Material>(AD_RESOURCE_PATH + "/" + textureName);
		}
		
		public void displayAndPlay(Camera _renderCamera)
		{
			isDestroyed = false;
			
			// create ad
			gameObject = (GameObject)UnityEngine.Object.Instantiate(Resources.Load<GameObject>(PREFAB_RESOURCE_PATH));
			
			// destroy sets both buttons to null, so each display adds fresh components to the
			// newly instantiated objects.
			if(callbackButtonPositive == null)
			{
				callbackButtonPositive = gameObject.AddComponent<TouchableCollider>();
			}
			callbackButtonPositive.renderer.material			= adMaterial;
			callbackButtonPositive.onTouchOneTimeCallback	= openAndConvert;
			
			GameObject closePosition	= gameObject.transform.FindChild("ClosePosition").gameObject;
			GameObject closeButton		= closePosition.transform.FindChild("CloseX").gameObject;
			// Detaches the close button while the ad is scaled to the camera, then reattaches it
			// under ClosePosition, whose scale is reset to one, at zero local offset.
			closeButton.transform.parent	= null;
			
			if(callbackButtonNegative == null)
			{
				callbackButtonNegative = closeButton.AddComponent<TouchableCollider>();
			}
			callbackButtonNegative.onTouchOneTimeCallback	= destroy;

			ScaleToHeight scaler	= gameObject.GetComponent<ScaleToHeight>();
			scaler.targetCamera		= _renderCamera;
			scaler.scale();
			
			closePosition.transform.localScale		= Vector3.one;
			closeButton.transform.parent			= closePosition.transform;
			closeButton.transform.localPosition		= Vector3.zero;
		}
		
		public void openAndConvert()
		{
			if(isDestroyed)	return;
			
			Application.OpenURL(url);
			
			// Closing after opening the URL raises adClosedEvent, so the service restores its
			// state just as it does for the close button.
			destroy();
		}
		
		//called when ad is closed
		//close ad
		public void destroy()
		{
			if(isDestroyed)	return;
			
			isDestroyed	= true;
			
			// Removes the components, the instance and the material first, and only then raises
			// adClosedEvent.
			UnityEngine.Object.Destroy(callbackButtonNegative);
			callbackButtonNegative	= null;
			UnityEngine.Object.Destroy(callbackButtonPositive);
			callbackButtonPositive	= null;
			UnityEngine.Object.Destroy(gameObject);
			gameObject				= null;
			
			Resources.UnloadAsset(adMaterial);
			adMaterial	= null;
			
			if(adClosedEvent != null)
			{
				adClosedEvent();
			}
		}
		
		#endregion
	}
	
	#endregion

	#region public IAdService implementation
	
	public static bool adExists = false;

	public string getName()
	{
		return SERVICE_NAME;
	}
	
	// inits all things necessary
	public void init()
	{
		adCamera	= ResourcesHelper.LoadAndInstantiate(CAMERA_RESOURCE_PATH);
		// hide camera
		adCamera.SetActive(false);
		
		ads		= new List<AppingtonTestAd>(4);
		ads.Add(new AppingtonTestAd("progressive",		"16",	"http://www.studio.example"));
		ads.Add(new AppingtonTestAd("walgreens",		"17",	"http://www.studio.example"));
		ads.Add(new AppingtonTestAd("galaxylegend",		"18",	"http://www.studio.example"));
		ads.Add(new AppingtonTestAd("papapear",			"19",	"http://www.studio.example"));
		
		// Shuffled only here, so the rotation order stays fixed until init runs again.
		ads	= new List<AppingtonTestAd>(ArrayTools.shuffleArray<AppingtonTestAd>(ads.ToArray()));
	}
	
	// checks if ad is fully loaded and ready to be displayed
	public bool hasAdReady(AdPlacement _placement)
	{
		// The placement is ignored; an ad is ready when cacheAd has run since the last showAd.
		return cachedAd != null;
	}
	
	public void cacheAd(AdPlacement _placement)
	{
		lastCachedIndex++;
		
		if(lastCachedIndex < 0 || lastCachedIndex >= ads.Count)
		{
			lastCachedIndex	= 0;
		}
		
		cachedAd				= ads[lastCachedIndex];
		
		cachedAd.cacheTexture();
	}
	
	// displays ad
	public void showAd(AdPlacement _placement)
	{
		adExists = true;
		Lantalin.updateTouches				= false;
		
		// override back button action to close the ad instead of quitting
		temporarilyStoredBackAction						= AndroidBackButton.onPressCallback;
		AndroidBackButton.onPressCallback	= closeAdCallback;
		
		muteGameAudio();

		//show camera and le ad
		adCamera.SetActive(true);
		
		displayedAd	= cachedAd;
		cachedAd	= null;
		// Subscribed on each display and removed in adClosedHandler, so reusing the same ad object
		// later does not stack handlers.
		displayedAd.adClosedEvent	+= adClosedHandler;
		
		displayedAd.displayAndPlay(adCamera.camera);
	}

	#endregion
	
	#region private methods

	private void adClosedHandler()
	{
		// remove handler
		displayedAd.adClosedEvent	-= adClosedHandler;
		displayedAd					= null;
		
		adCamera.SetActive(false);
		
		// Touch input resumes after a 0.3-second delay rather than at once.
		Timer.doThisAndSelfDestruct(0.3f, () =>
		{
			Lantalin.updateTouches			= true;
		});
		
		returnGameAudio();
		
		// replace back button action
		AndroidBackButton.onPressCallback	= temporarilyStoredBackAction;
		temporarilyStoredBackAction						= null;
		
		// just to make sure the forgotten blockers are also gone
		if(Lantalin.instance.state == LantalinState.Menu)
		{
			QuitConfirmation.enableQuittingWithBackButton();
		}
		
		adExists = false;
	}
	
	private void muteGameAudio()
	{
		// A saved AudioMute of true means muted, so audio counts as enabled when the flag is
		// false.
		wasAudioEnabledWhenAdWasShown	= !SaveManager.loadValueBool("AudioMute");
		
		if(wasAudioEnabledWhenAdWasShown)
		{
			Lantalin.dispatchEvent(new BoolPEventObject(PEvent.ToggleAudioOff, true));
		}
	}
	
	private void returnGameAudio()
	{
		if(wasAudioEnabledWhenAdWasShown)
		{
			Lantalin.dispatchEvent(new PEventObject(PEvent.ToggleAudioOn));
		}
	}
	
	private void closeAdCallback()
	{
		// Clears the callback first; destroy then leads to adClosedHandler, which restores the
		// stored callback.
		AndroidBackButton.onPressCallback	= null;
		
		if(displayedAd != null)
		{
			displayedAd.destroy();
		}
	}
	
	#endregion
}
