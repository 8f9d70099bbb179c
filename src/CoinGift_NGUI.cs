/*
 * Shows a gift box that pays out coins after repeated taps. Awake raises viewOpenedEvent, suspends
 * back-button quitting and audio, and picks the reward. After two seconds it reveals the box and
 * routes taps through clickAction. Five counted taps open the box, grant the coins through a
 * CoinsReceived event and restore audio. A second after that, the next tap raises viewClosedEvent,
 * restores quitting and destroys the root.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class CoinGift_NGUI : MonoBehaviour {

	const string PREFAB_PATH = "Views/CoinGiftView";

	const int REWARD_MIN = 20;	// arbitrary amounts
	const int REWARD_MAX = 50;

	/// <summary>
	/// Static, so a value from setFixedRewardAmount must be set before the view wakes;
	/// openTheGiftBox zeroes it after each payout.
	/// </summary>
	static int rewardAmount;

	[SerializeField] GameObject rootObjectToDestroy;
	[SerializeField] GameObject giftBoxObject;
	[SerializeField] UISprite giftBoxSprite;
	[SerializeField] UILabel Prize_label;
	[SerializeField] UILabel Action_label;

	int giftHP;
	Hashtable ht_PunchScale;
	Hashtable ht_PunchRotation;
	
	Action clickAction;
	public static event Action viewOpenedEvent;
	public static event Action viewClosedEvent;

	bool wasQuittingEnabledWhenShown;
	
	bool wasAudioEnabledWhenViewOpened = true;

	/// <summary>
	/// instantiates the view prefab from resources
	/// </summary>
	/// <returns></returns>
	public static CoinGift_NGUI createPrefabInstance(){
		return ResourcesHelper.LoadAndInstantiate(PREFAB_PATH).GetComponent<CoinGift_NGUI>();
	}
	
	public static void setFixedRewardAmount(int _rewardAmount){
		rewardAmount = _rewardAmount;
	}
	
	void Awake(){
		if(viewOpenedEvent != null)
			viewOpenedEvent();

		wasQuittingEnabledWhenShown = QuitConfirmation.isQuitEnabled();
		if(wasQuittingEnabledWhenShown)
			QuitConfirmation.disableQuittingWithBackButton();
		
		disableAudioIfUsed();

		// Integer Random.Range excludes its upper bound, so the +1 makes the range 20 to 50
		// inclusive.
		if(rewardAmount <= 0)
			rewardAmount = UnityEngine.Random.Range(REWARD_MIN,REWARD_MAX+1);
		giftBoxSprite.enabled = false;
		Prize_label.enabled = false;
		Action_label.enabled = false;
		
		ValvorioAdManager.show(AdPlacement.CoinGift, AdDisplayResult.NormalShown	);	// tested works, not shown if failed
		
		ht_PunchScale = new Hashtable();
		ht_PunchScale.Add("x",0.5f);
		ht_PunchScale.Add("y",0.5f);
		ht_PunchScale.Add("time",0.35f);
		
		ht_PunchRotation = new Hashtable();
		ht_PunchRotation.Add("z",1f);
		ht_PunchRotation.Add("time",0.35f);
		
		giftHP = 5;	// amount of hits to open a box n stuf
		
		Action delayedAction = () => {
			giftBoxSprite.enabled = true;
			Prize_label.enabled = true;
			Action_label.enabled = true;
			clickAction = clickingBreaksBox;
			ValvorioAdManager.cacheInterstitials(AdPlacement.CoinGift);
		};
		
		// Until this runs clickAction is null, so early taps only shake the box.
		Timer.doThisAndSelfDestruct(2f,delayedAction);
	}

	public void UI_GiftTap(){
		playShakeEffect();
		if(clickAction != null)
			clickAction();
	}
	
	void clickingDismissesView(){
		if(viewClosedEvent != null)
			viewClosedEvent();

		if(wasQuittingEnabledWhenShown)
			QuitConfirmation.enableQuittingWithBackButton();
		
		GameObject.Destroy(rootObjectToDestroy);
	}
	
	void clickingBreaksBox(){
		giftHP--;
		if(giftHP < 1)
			openTheGiftBox();
	}
	
	void playShakeEffect(){
		// Hashtable.Add throws on an existing key, so the old angle is removed first.
		ht_PunchRotation.Remove("z");
		float nextAddZ = UnityEngine.Random.Range(-30f,30f);
		ht_PunchRotation.Add("z",nextAddZ);
		iTween.PunchScale(giftBoxObject, ht_PunchScale);
		iTween.PunchRotation(giftBoxObject, ht_PunchRotation);
	}

	void openTheGiftBox(){
		enableAudioIfUsed();
		clickAction = null;
		T3D.instantiate("CoinRain");
		EffectLibrary.getObject("BuyEffect",giftBoxObject.transform.position,true);
		Lantalin.dispatchEvent(new MessagePEventObject(PEvent.EffectAudio,"CoinsReceived"));
		giftBoxObject.SetActive(false);
		
		// granting the coins
		Lantalin.dispatchEvent(new CoinPEventObject(PEvent.CoinsReceived, rewardAmount));
		
		T3D.instantiate("CoinRain");
		
		Prize_label.text = "$"+rewardAmount.ToString();
		Prize_label.gameObject.SetActive(true);
		Action_label.text = "NICE!";
		
		// Zeroing makes the next view roll a random amount unless a fixed one is set again.
		rewardAmount = 0;
		
		Timer timer = Timer.create();
		// The timer clears and destroys itself after switching taps to dismissing the view.
		Action callback = () => {
			clickAction = clickingDismissesView;
			timer.resetClear();
			timer.destroy();
		};
		timer.setTimer(1f, callback);
	}

	/// <summary>
	/// Disables the audio if used.
	/// </summary>
	void disableAudioIfUsed(){
		// Remembers whether audio was on, so only a volume this view muted gets turned back up.
		wasAudioEnabledWhenViewOpened = !SaveManager.loadValueBool("AudioMute");
		if(wasAudioEnabledWhenViewOpened)
			AudioController.SetGlobalVolume(0f);
	}

	/// <summary>
	/// Renables the audio.
	/// </summary>
	void enableAudioIfUsed(){
		if(wasAudioEnabledWhenViewOpened)
			AudioController.SetGlobalVolume(1f);
	}
}
