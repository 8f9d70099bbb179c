/*
 * Gives a short slow-motion effect when a power-up activates. Time scale drops to 0.05 for
 * slowDownLength, then resetSpeed ramps it back to 1. On pause the current scale is stored, and
 * resume restores it and restarts the ramp if the game is still slowed.
 */
using UnityEngine;
using System.Collections;

public class PowerUpEffectModule : AbstractModule{

	/// <summary>
	/// Captured in Awake, so fixedDeltaTime is always scaled relative to its value at that moment.
	/// </summary>
	private float originalFixedDelta;
	private float currentTimeScale;

	private float targetTimeScale = 0.05f; // higher value for faster and vice versa. 
	private float slowDownLength = 0.8f;
	private float slowDownSpeedUpRate = 5f;

	public override void Awake () {
		base.Awake ();
		
		originalFixedDelta = Time.fixedDeltaTime;
	}

	public override void handleEvent (PEventObject thisEvent) {
		
		switch ( thisEvent.m_event ) {
			
		case PEvent.ActivatePoweUp:
			// Only a true payload starts the effect. StopAllCoroutines restarts the effect instead
			// of stacking a second one.
			if ((thisEvent as BoolPEventObject ).m_bool){
				StopAllCoroutines();
				StartCoroutine( slowDownTime() );
			}
			break;
			
		case PEvent.Pause:
			// Stops any slow-down or ramp first, so the stored scale is frozen at its value
			// mid-effect.
			StopAllCoroutines();
			onGamePause();
			break;
		
		case PEvent.ExitGame:
			StopAllCoroutines();
			onExitGame();
			break;
						
		case PEvent.Resume:
			onGameResume();
			break;
		}
	}

	private void onGamePause(){
		currentTimeScale = Time.timeScale;
	}
	
	private void onGameResume(){
		Time.timeScale = currentTimeScale;
		if( currentTimeScale < 1f ){
			StartCoroutine( resetSpeed() );
		}
	}

	private void onExitGame(){
		Time.timeScale = 1f;
	}

	private IEnumerator slowDownTime(){
		
		float stopTimeValue = 0f;
		
		Time.timeScale = targetTimeScale;
		
		// The loop adds ConstantTime.deltaTime each frame until the total passes slowDownLength
		// (0.8). Only timeScale is changed here, and fixedDeltaTime is not.
		while( stopTimeValue <= slowDownLength ){
			yield return null;
			stopTimeValue += ConstantTime.deltaTime;
		}
		StartCoroutine( resetSpeed() );
	}
	
	private void updateTimeScales( float modifier ){
		Time.timeScale = modifier;
		Time.fixedDeltaTime = originalFixedDelta * modifier;
	}

	private IEnumerator resetSpeed(){
		
		float modifier = Time.timeScale;

		// Each frame adds 5 × ConstantTime.deltaTime. For example, starting at 0.05 with a step of
		// 0.016 adds 0.08 per frame, and the scale passes 1 after 12 frames (1.01).
		while( Time.timeScale <= 1f ){
			yield return null;
			modifier += slowDownSpeedUpRate * ConstantTime.deltaTime;
			updateTimeScales( modifier );
		}

		// In case we are just a little off.
		Time.timeScale = 1f;
		updateTimeScales( 1f );
	}

}
