/*
 * The round. Entering the game state clears the scene (OnPrepareScene), runs the countdown and
 * then the round timer, which sends TimerTick with the seconds left every second. Pause and
 * resume stop the timers and the scene, time up ends the round (GameOver), counts it and keeps
 * its coins, and the way back to the menu goes through PostGame.
 */
using System;
using System.Collections;
using UnityEngine;

public class GameModule : AbstractModule
{
	public const int ROUND_SECONDS = 60;
	private const float COUNTDOWN_STEP = 1f;

	public static GameModule instance { get; private set; }
	public static event Action gameStarting;
	public static event Action gameEnded;
	public static event Action exitGame;

	private static bool paused;

	public int playerCount = 1;

	private Timer roundTimer;
	private int secondsLeft;
	private bool timerSleeping;
	private bool running;

	public static bool isGamePaused()
	{
		return paused;
	}

	public override void Awake()
	{
		base.Awake();
		instance = this;
	}

	public override void OnDestroy()
	{
		if( instance == this )
			instance = null;
		base.OnDestroy();
	}

	public override void handleEvent( PEventObject _thisEvent )
	{
		switch( _thisEvent.m_event )
		{
		case PEvent.EnterGame:
			enterGame();
			break;
		case PEvent.ExitGame:
			leaveGame();
			break;
		case PEvent.Pause:
			if( running && !paused )
				pauseGame();
			break;
		case PEvent.Resume:
			if( paused )
				resumeGame();
			break;
		case PEvent.AddTime:
			secondsLeft += ( _thisEvent as IntPEventObject ).m_int;
			break;
		case PEvent.TimerSleepStarted:
			timerSleeping = true;
			break;
		case PEvent.TimerSleepEnded:
			timerSleeping = false;
			break;
		}
	}

	private void enterGame()
	{
		StopAllCoroutines();
		paused = false;
		running = false;
		timerSleeping = false;
		secondsLeft = ROUND_SECONDS;
		broadcastToScene( "OnPrepareScene" );
		StartCoroutine( countdown() );
	}

	private IEnumerator countdown()
	{
		Lantalin.dispatchEvent( new PEventObject( PEvent.StartCountdown ) );
		if( gameStarting != null )
			gameStarting();
		string[] texts = { Constants.COUNTDOWN_START_TEXT, Constants.COUNTDOWN_MIDDLE_TEXT_NORMAL, Constants.COUNTDOWN_FINISHING_TEXT };
		for( int i = 0; i < texts.Length; i++ )
		{
			Lantalin.dispatchEvent( new EffectTextPEventObject( PEvent.EffectText, texts[ i ], FontColor.Gold ) );
			yield return new WaitForSeconds( COUNTDOWN_STEP );
		}
		running = true;
		Lantalin.dispatchEvent( new PEventObject( PEvent.StartGame ) );
		roundTimer = Timer.create();
		roundTimer.setTimer( 1f, onSecond, true );
	}

	private void onSecond()
	{
		if( timerSleeping )
			return;
		secondsLeft--;
		Lantalin.dispatchEvent( new IntPEventObject( PEvent.TimerTick, secondsLeft ) );
		if( secondsLeft <= 0 )
			timeUp();
	}

	private void timeUp()
	{
		running = false;
		destroyTimer();
		Lantalin.dispatchEvent( new PEventObject( PEvent.GameOver ) );
		if( gameEnded != null )
			gameEnded();
		SaveManager.addToValue( "RoundCount", 1 );
		StartCoroutine( afterGameOver() );
	}

	private IEnumerator afterGameOver()
	{
		yield return new WaitForSeconds( 2f );
		Lantalin.dispatchEvent( new PEventObject( PEvent.PostGameOver ) );
		Lantalin.dispatchEvent( new PEventObject( PEvent.PrepareFanfare ) );
		Lantalin.instance.changeStateTo( LantalinState.PostGame );
	}

	private void pauseGame()
	{
		paused = true;
		Timer.globalPause();
		broadcastToScene( "OnPauseGame" );
		Time.timeScale = 0f;
	}

	private void resumeGame()
	{
		paused = false;
		Timer.globalResume();
		broadcastToScene( "OnResumeGame" );
	}

	private void leaveGame()
	{
		StopAllCoroutines();
		if( paused )
			resumeGame();
		running = false;
		destroyTimer();
		broadcastToScene( "OnExitIngame" );
		if( exitGame != null )
			exitGame();
	}

	private void destroyTimer()
	{
		if( roundTimer != null )
			roundTimer.destroy();
		roundTimer = null;
	}

	private static void broadcastToScene( string _message )
	{
		foreach( GameObject go in FindObjectsOfType<GameObject>() )
		{
			if( go.transform.parent == null )
				go.BroadcastMessage( _message, null, SendMessageOptions.DontRequireReceiver );
		}
	}
}
