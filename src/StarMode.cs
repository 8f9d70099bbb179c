/*
 * Runs the star power-up. StartPowerUp, through the last awakened instance, shows star rain and
 * effect text and starts a ten-second timer whose end calls endBonusSize. The timer pauses and
 * resumes with freeze time, and a game end or exit ends the mode early. Start and end are
 * announced through both the static events and Lantalin events.
 */
using UnityEngine;
using System;

public class StarMode : MonoBehaviour 
{
	public const float BASE_DURATION = 10f; 

	/// <summary>
	/// Static flag that gates the freeze and game-end handlers, so they act only while the mode
	/// runs.
	/// </summary>
	static bool isEnabled;
	static StarMode instance = null;
	Timer bonusSizeTimer;

	// ============================================================================================
	// EVENTS         
	// ============================================================================================
	public static event Action BonusSizeStarted;
	public static event Action BonusSizeEnded;

	// ============================================================================================
	// INIT
	// ============================================================================================
	void Awake(){
		instance = this;	
		GameModule.gameEnded += onGameEnded;
		GameModule.exitGame += onGameEnded;
		PowerupFreeze.FreezeTimeStarted += onTimeStop;
		PowerupFreeze.FreezeTimeEnded += onTimeResume;
	}

	void runPowerUp(){
		float duration = BASE_DURATION;
		T3D.instantiate("StarRain");
		isEnabled = true;
		Lantalin.dispatchEvent(new EffectTextPEventObject(PEvent.EffectText, "STAR MODE", FontColor.Gold, 1, FAlign.CENTER, FAlign.CENTER,EffectTextStyle.Default,Constants.EFFECT_PRIORITY_POWERUP) );

		// Only the first call on this instance creates the timer and raises the start
		// notifications; later calls reset the existing timer and restart the full duration.
		if(bonusSizeTimer == null){
			if(BonusSizeStarted != null)
				BonusSizeStarted();
			Lantalin.dispatchEvent(new PEventObject(PEvent.DoubleSizeStarted));
			bonusSizeTimer = Timer.create();
		}else{
			bonusSizeTimer.resetClear();
		}
		bonusSizeTimer.setTimer(duration, endBonusSize);
	}

	public static void StartPowerUp(){
		instance.runPowerUp();
	}

	void onTimeStop(){
		if(isEnabled)
			bonusSizeTimer.pause();
	}

	void onTimeResume(){
		if(isEnabled)
			bonusSizeTimer.resume();
	}

	void onGameEnded(){
		// kill it if in middle of game
		if(isEnabled)
			endBonusSize();
	}

	void endBonusSize(){
		isEnabled = false;
		if(BonusSizeEnded != null)
			BonusSizeEnded();

		if(bonusSizeTimer != null)
			bonusSizeTimer.destroy();

		Lantalin.dispatchEvent(new PEventObject(PEvent.DoubleSizeEnded));
	}

	/// <summary>
	/// The static events outlive this object, so its handlers are removed here.
	/// </summary>
	void OnDestroy(){
		instance = null;
		PowerupFreeze.FreezeTimeStarted -= onTimeStop;
		PowerupFreeze.FreezeTimeEnded -= onTimeResume;
		GameModule.gameEnded -= onGameEnded;
		GameModule.exitGame -= onGameEnded;
	}
}
