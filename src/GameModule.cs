/*
 * The round. Entering the game state clears the scene (OnPrepareScene), creates the players
 * (their weapon is the one chosen in the shop), runs the countdown and then the round timer,
 * which sends TimerTick with the seconds left every second; the ExtraTime boost lengthens it.
 * Pause and resume stop the timers and the scene, time up ends the round (GameOver), counts it and
 * keeps its coins, and the way back to the menu goes through PostGame. The first round on a first
 * start runs the tutorial beside it: smash something, then pick up a coin and a power-up.
 * The controls come with StartGame. The round's score multiplier is the rank's, one more with the
 * ExtraMultiplier boost, times Constants.FRENZY_MULTIPLIER in a frenzy.
 */
using System;
using System.Collections;
using UnityEngine;

public class GameModule : AbstractModule
{
	public const int ROUND_SECONDS = 60;
	private const float COUNTDOWN_STEP = 1f;
	private const int BOOST_MULTIPLIER_ADDITION = 1;

	public static GameModule instance { get; private set; }
	public static event Action gameStarting;
	public static event Action gameEnded;
	public static event Action exitGame;

	/// <summary>
	/// Static so isGamePaused and getScoreMultiplier work from anywhere; boostMultiplier is only
	/// rewritten by onBoostsSet, not by enterGame.
	/// </summary>
	private static bool paused;
	private static int boostMultiplier;

	public int playerCount = 1;

	private Timer roundTimer;
	private Player[] players = new Player[ 0 ];
	private int secondsLeft;
	/// <summary>
	/// While true, onSecond skips its tick, freezing the round clock without stopping the repeating
	/// timer.
	/// </summary>
	private bool timerSleeping;
	private bool running;
	private bool tutorialRound;
	/// <summary>
	/// Set by any AddScore; tutorial clears it and waits for it as the smash step.
	/// </summary>
	private bool scored;
	/// <summary>
	/// Tutorial tasks still running; the last one to report ends the tutorial.
	/// </summary>
	private int tutorialTasksLeft;

	public static bool isGamePaused()
	{
		return paused;
	}

	public static float getScoreMultiplier()
	{
		// For example a rank multiplier of 2 with ExtraMultiplier gives 2 + 1 = 3, which a frenzy
		// then multiplies by Constants.FRENZY_MULTIPLIER.
		float multiplier = RankScoreMultiplier.multiplier + boostMultiplier;
		return Frenzy.isInFrenzy() ? multiplier * Constants.FRENZY_MULTIPLIER : multiplier;
	}

	public override void Awake()
	{
		base.Awake();
		instance = this;
		BoostSelectModuleNGUI.activeBoostsSetEvent += onBoostsSet;
	}

	public override void OnDestroy()
	{
		if( instance == this )
			instance = null;
		BoostSelectModuleNGUI.activeBoostsSetEvent -= onBoostsSet;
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
			// Only a running round pauses, so Pause during the countdown, after time up or while
			// already paused is ignored.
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
		case PEvent.AddScore:
			scored = true;
			break;
		}
	}

	private void enterGame()
	{
		// Stops a countdown, tutorial or post-game coroutine left from the previous round.
		StopAllCoroutines();
		paused = false;
		running = false;
		timerSleeping = false;
		// Reset here, so ExtraTime from onBoostsSet only adds if that event arrives after entering
		// the game.
		secondsLeft = ROUND_SECONDS;
		// RoundCount rises only in timeUp, so a first round left early keeps the tutorial for the
		// next one.
		tutorialRound = SaveManager.loadValueInt( "RoundCount" ) == 0;
		broadcastToScene( "OnPrepareScene" );
		createPlayers();
		StartCoroutine( countdown() );
	}

	private void createPlayers()
	{
		// Characters are made now, but controllers only when the countdown ends, so nothing takes
		// input before StartGame.
		players = new Player[ playerCount ];
		for( int i = 0; i < playerCount; i++ )
		{
			players[ i ] = new Player();
			players[ i ].playerIndex = i;
			players[ i ].createCharacter();
			players[ i ].character.GetComponent<PlayerCharacter>().SetWeapon( WeaponData.currentWeapon );
		}
	}

	private void destroyPlayers()
	{
		foreach( Player player in players )
		{
			player.destroyController();
			player.destroyCharacter();
		}
		players = new Player[ 0 ];
	}

	// The boosts are set at the countdown: ExtraTime lengthens this round, ExtraMultiplier raises its multiplier.
	private void onBoostsSet( BoostType[] _boosts )
	{
		if( _boosts != null && Array.IndexOf( _boosts, BoostType.ExtraTime ) >= 0 )
			secondsLeft += Constants.BOOST_TIME_ADDITION;
		// Recomputed on every set, so one without ExtraMultiplier drops an earlier bonus; a null
		// array counts as no boosts.
		boostMultiplier = _boosts != null && Array.IndexOf( _boosts, BoostType.ExtraMultiplier ) >= 0 ? BOOST_MULTIPLIER_ADDITION : 0;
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
		foreach( Player player in players )
			player.createController();
		roundTimer = Timer.create();
		// Repeats every second: a 60-second round sends TimerTick 59 first and reaches 0 on the
		// sixtieth counted tick.
		roundTimer.setTimer( 1f, onSecond, true );
		if( tutorialRound )
			StartCoroutine( tutorial() );
	}

	private IEnumerator tutorial()
	{
		ControllerGroup controls = players[ 0 ].controllerGroup;
		Lantalin.dispatchEvent( new PEventObject( PEvent.EnterTutorial ) );
		controls.lockMovement();
		controls.lockAttack();
		Lantalin.dispatchEvent( new EffectTextPEventObject( PEvent.EffectText, Constants.TUTORIALTEXT[ 0 ], FontColor.Gold ) );
		yield return new WaitForSeconds( COUNTDOWN_STEP );
		Lantalin.dispatchEvent( new PEventObject( PEvent.StartTutorial ) );
		controls.unlockMovement();
		controls.unlockAttack();
		controls.attentionMove();
		controls.attentionAttack();
		// scored may still be true from an earlier round, so it is cleared just before the wait.
		scored = false;
		// Polls once a frame; StopAllCoroutines in leaveGame or enterGame ends the wait.
		while( !scored )
			yield return null;
		controls.stopMoveAttention();
		controls.clearAttentionAndHideAttack();
		Lantalin.dispatchEvent( new PEventObject( PEvent.TutorialDone ) );
		ITutorial[] tasks = { gameObject.AddComponent<TutorialCoins>(), gameObject.AddComponent<TutorialPowerup>() };
		// Both tasks run at once; each completion sends TutorialDone and the last one ends the
		// tutorial.
		tutorialTasksLeft = tasks.Length;
		foreach( ITutorial task in tasks )
			task.taskCompletedEvent += onTutorialTask;
	}

	private void onTutorialTask()
	{
		Lantalin.dispatchEvent( new PEventObject( PEvent.TutorialDone ) );
		if( --tutorialTasksLeft == 0 )
			endTutorial();
	}

	private void endTutorial()
	{
		// timeUp, leaveGame and the last task all call this; the flag lets ExitTutorial go out at
		// most once per round.
		if( !tutorialRound )
			return;
		tutorialRound = false;
		foreach( MonoBehaviour task in GetComponents<TutorialCoins>() )
			Destroy( task );
		foreach( MonoBehaviour task in GetComponents<TutorialPowerup>() )
			Destroy( task );
		Lantalin.dispatchEvent( new PEventObject( PEvent.ExitTutorial ) );
	}

	private void onSecond()
	{
		// A sleeping tick is dropped rather than delayed, so each one pushes the round's end back
		// a second.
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
		endTutorial();
		destroyTimer();
		Lantalin.dispatchEvent( new PEventObject( PEvent.GameOver ) );
		if( gameEnded != null )
			gameEnded();
		SaveManager.addToValue( "RoundCount", 1 );
		StartCoroutine( afterGameOver() );
	}

	private IEnumerator afterGameOver()
	{
		// Keeps the game-over moment up for two seconds; leaving the game meanwhile cancels the
		// move to PostGame.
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
		// Resuming first takes timers and scene objects out of pause before they are torn down.
		if( paused )
			resumeGame();
		running = false;
		endTutorial();
		destroyTimer();
		destroyPlayers();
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
		// FindObjectsOfType returns active objects only; each root then broadcasts down its own
		// hierarchy, so no object gets the message twice.
		foreach( GameObject go in FindObjectsOfType<GameObject>() )
		{
			if( go.transform.parent == null )
				go.BroadcastMessage( _message, null, SendMessageOptions.DontRequireReceiver );
		}
	}
}
