/*
 * Runs a timed double-speed power-up through one static instance. StartPowerUp shows the effect
 * text, then either raises the start events and creates a Timer or resets the existing one, so a
 * repeat restarts the full duration. Freeze events pause and resume the timer while the power-up
 * is enabled, and game end or exit stops it early. endBonusSpeed clears the flag, raises the end
 * events and destroys the timer.
 */
using UnityEngine;

public class PowerupSpeed : MonoBehaviour {
	public const float BASE_DURATION = 5;
	public const float EXTRA_DURATION_PER_LEVEL = .5f;

	public static event System.Action BonusSpeedStarted;
	public static event System.Action BonusSpeedEnded;

	private Renderer m_renderer;
	
	private Timer bonusSpeedTimer;
	private static PowerupSpeed instance = null;
	private static bool isEnabled = false;
	
	private void Awake(){
		instance = this;
		GameModule.gameEnded += onGameEnded;
		GameModule.exitGame += onGameEnded;
		PowerupFreeze.FreezeTimeStarted += onTimeStop;
		PowerupFreeze.FreezeTimeEnded += onTimeResume;
		
	}
	
	/// <summary>
	/// Relies on the instance set in Awake; OnDestroy sets it to null.
	/// </summary>
	public static void StartPowerUp(){
		instance.runPowerUp();
	}
	
	private void runPowerUp () {
		// A saved PowSpeed level of 4 gives 5 + 4 × 0.5 = 7 seconds.
		float duration = BASE_DURATION+(SaveManager.loadValueInt("PowSpeed")*EXTRA_DURATION_PER_LEVEL);
		isEnabled = true;

		//EffectText
		Lantalin.dispatchEvent( new EffectTextPEventObject(PEvent.EffectText, "DOUBLE SPEED", FontColor.Gold, 1, FAlign.CENTER, FAlign.CENTER, EffectTextStyle.Default, Constants.EFFECT_PRIORITY_POWERUP));
		
		// The start events fire only when the field is null, so a repeat does not announce the
		// start twice.
		if( bonusSpeedTimer == null){
			if (BonusSpeedStarted != null)  BonusSpeedStarted();
			Lantalin.dispatchEvent( new PEventObject(PEvent.DoubleSpeedStarted));
			bonusSpeedTimer = Timer.create();
		}else{
			bonusSpeedTimer.resetClear();
		}
		bonusSpeedTimer.setTimer(duration, endBonusSpeed, false);
	}
	
	private void onTimeStop(){
		if(isEnabled)
			bonusSpeedTimer.pause();
	}
	
	private void onTimeResume(){
		if(isEnabled)
			bonusSpeedTimer.resume();
	}
	
	private void onGameEnded(){
		if (isEnabled) endBonusSpeed();
	}

	private void endBonusSpeed(){
		isEnabled = false;
		if (BonusSpeedEnded != null)  BonusSpeedEnded();
		Lantalin.dispatchEvent( new PEventObject(PEvent.DoubleSpeedEnded));
		if (bonusSpeedTimer != null)	bonusSpeedTimer.destroy();
	}


	private void OnDestroy(){
		instance = null;
		PowerupFreeze.FreezeTimeStarted -= onTimeStop;
		PowerupFreeze.FreezeTimeEnded -= onTimeResume; 
		GameModule.gameEnded -= onGameEnded;  
		GameModule.exitGame -= onGameEnded; 
	}
}
