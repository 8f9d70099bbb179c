/*
 * Runs the timed time-freeze power-up through one static instance, as PowerupSpeed runs double
 * speed: StartPowerUp shows the effect text, then either sends the start events (the round timer
 * sleeps on TimerSleepStarted) and creates a Timer, or resets the existing one, so a repeat
 * restarts the full duration. Each saved PowFreeze level makes it last longer. Game end or exit
 * stops it early.
 */
using System;
using UnityEngine;

public class PowerupFreeze : MonoBehaviour
{
	public const float BASE_DURATION = 5;
	public const float EXTRA_DURATION_PER_LEVEL = .5f;

	public static event Action FreezeTimeStarted;
	public static event Action FreezeTimeEnded;

	private Timer freezeTimer;
	private static PowerupFreeze instance = null;
	private static bool isEnabled = false;

	private void Awake(){
		instance = this;
		GameModule.gameEnded += onGameEnded;
		GameModule.exitGame += onGameEnded;
	}

	public static void StartPowerUp(){
		instance.runPowerUp();
	}

	private void runPowerUp(){
		float duration = BASE_DURATION+(SaveManager.loadValueInt(DataKeys.UPGRADE_FREEZE)*EXTRA_DURATION_PER_LEVEL);
		isEnabled = true;

		Lantalin.dispatchEvent( new EffectTextPEventObject(PEvent.EffectText, "TIME FREEZE", FontColor.Gold, 1, FAlign.CENTER, FAlign.CENTER, EffectTextStyle.Default, Constants.EFFECT_PRIORITY_POWERUP));

		if( freezeTimer == null){
			if (FreezeTimeStarted != null)  FreezeTimeStarted();
			Lantalin.dispatchEvent( new PEventObject(PEvent.TimerSleepStarted));
			freezeTimer = Timer.create();
		}else{
			freezeTimer.resetClear();
		}
		freezeTimer.setTimer(duration, endFreeze, false);
	}

	private void onGameEnded(){
		if (isEnabled) endFreeze();
	}

	private void endFreeze(){
		isEnabled = false;
		if (FreezeTimeEnded != null)  FreezeTimeEnded();
		Lantalin.dispatchEvent( new PEventObject(PEvent.TimerSleepEnded));
		if (freezeTimer != null)	freezeTimer.destroy();
	}

	private void OnDestroy(){
		instance = null;
		GameModule.gameEnded -= onGameEnded;
		GameModule.exitGame -= onGameEnded;
	}
}
