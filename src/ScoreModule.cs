/*
 * Tracks the current round's score in a static field and shows it in a label during play. After a
 * round it saves "LastScore" and, when beaten, "HighScore", and dispatches NewScore and
 * NewHighScore. On the menu it shows the result label and runs a timed ResultLoop.
 */
using UnityEngine;
using System.Collections;
using System;

public class ScoreModule : AbstractModule {

	/// <summary>
	/// Set in Start: the left screen edge in world units plus 129, and 10 below the camera's top.
	/// ScoreMultiplierModule places its label relative to this.
	/// </summary>
	public static Vector3 SCORE_POSITION_INGAME { get; private set; }
	
	private T2DString gameScoreUIText;
	
	/// <summary>
	/// Static and read through getCurrentScore. It is reset to 0 on every EnterGame.
	/// </summary>
	private static long score = 0;
	
	private Vector3 resultPosition = new Vector3( 320f, -17f, 0f );
	private float resultFontSize = 0.55f;
	
	private bool prepareFanfare;
	
	/// <summary>
	/// False from EnterGame until GameOver. A round that ends without GameOver still saves
	/// "LastScore" and can set a high score, but it dispatches no NewScore.
	/// </summary>
	private bool lastGameFinishedProperly;
	
	public void Start(){
		SCORE_POSITION_INGAME = new Vector3( - Screen.width * 0.5f * Lantalin.screenInverseScaleFactor + 129, Camera.main.orthographicSize - 10,0f);
	}
	
	public override void handleEvent (PEventObject thisEvent){
		
		switch( thisEvent.m_event ){
			
		case PEvent.EnterGame:
			lastGameFinishedProperly = false;
			score = 0;
			break;
			

		case PEvent.GameOver:
			lastGameFinishedProperly = true;
			break;
				
		case PEvent.PostGameOver:
			processResult();
			break;

		case PEvent.ExitGame:
			StopAllCoroutines();
			StartCoroutine( exitIngame() );
			break;
			
		case PEvent.EnterMenu:
		case PEvent.CloseRewardLottery:
			StopAllCoroutines();
			if( SaveManager.loadValueInt( "RoundCount" ) >= 1 ){
				ResultDoubleLabel.instance.show();
			}
			// One PrepareFanfare suppresses the result animation for a single menu entry, after
			// which the flag is cleared.
			if( SaveManager.loadValueInt( "RoundCount" ) >= 1 && !prepareFanfare ){
				long lastScore = SaveManager.loadValueLong( "LastScore" );
				StartCoroutine( resultIn( lastScore ) );
			}
			prepareFanfare = false;
			break;
			
		case PEvent.PrepareFanfare:
			prepareFanfare = true;
			break;
		
		case PEvent.ExitMenu:
		case PEvent.OpenCoinGuyAdvert:
			StopAllCoroutines();
			removeResultScore();
			break;
		
		case PEvent.AddScore:
			ScorePEventObject scoreObject = ( thisEvent as ScorePEventObject );
			// Tutorial score events never reach the score.
			if( !scoreObject.tutorial ){
				addScore( scoreObject.scoreCount );
			}
			break;
			
		case PEvent.StartCountdown:
			// The label is only created in these two modes. Because addScore drops additions while
			// the label is null, scoring in other modes, or before the 1-second delay ends, leaves
			// score at 0.
			if( Lantalin.gameMode == GameMode.Normal || Lantalin.gameMode == GameMode.PrinterJam ){
				StopAllCoroutines();
				StartCoroutine( createGameScore() );
			}
			break;
			
		case PEvent.ResultLoop:
			MessagePEventObject messageObject = ( thisEvent as MessagePEventObject );
			StopAllCoroutines();
			// "Score" starts the result sequence again. resultIn ends by dispatching "Coins", so
			// the two messages cycle.
			if( messageObject.m_message == "Score" ){
				long lastScore = SaveManager.loadValueLong( "LastScore" );
				StartCoroutine( resultIn( lastScore ) );
			}else if( messageObject.m_message == "Coins" ){
				resultOut();
			}
			break;
		}
	}
	
	
	private void addScore( long _addition ){
		
		if( gameScoreUIText == null ){
			return;
		}
		
		// Clamps instead of overflowing. For example, with score at long.MaxValue − 5, an addition
		// of 10 fails this test and sets score to long.MaxValue.
		if( _addition > long.MaxValue - score ){
			score = long.MaxValue;
		}else{
			score += _addition;
		}
				
		gameScoreUIText.StopAllCoroutines();
		// Animates from the previous value to the new one, stopping any roll still running so they
		// don't overlap.
		gameScoreUIText.rollNumber( score - _addition, score, 170,string.Empty,false, PEvent.None );
		
		if( scoreUpdated != null ){
			scoreUpdated();
		}
	}
	
	
	/// <summary>
	/// Static event raised after each addition that was accepted.
	/// </summary>
	public static event Action scoreUpdated;
	
	private IEnumerator exitIngame(){
	
		if( gameScoreUIText != null ){
			gameScoreUIText.fadeOut(0f);
		
		}
		// The label fades out before it is destroyed 0.25 seconds later.
		yield return new WaitForSeconds(0.25f);
		removeGameScore();
	}
	
	private void processResult(){
		// Always saved, even for rounds that ended without GameOver.
		SaveManager.saveValue( "LastScore", score );
		
		if( lastGameFinishedProperly ){
			string weapon = WeaponData.currentWeapon.ToString();
			Lantalin.dispatchEvent( new PostGamePEventObject( PEvent.NewScore, score, weapon ) );
		}
		
		// NewHighScore is what makes LeaderboardsModule replay its personal best slam-in at the
		// next Fanfare.
		if( isHiscore() ){
			Lantalin.dispatchEvent( new LongPEventObject( PEvent.NewHighScore, score ) );
			Lantalin.dispatchEvent( new IntPEventObject( PEvent.FanfareParameter, (int)FanfareParameter.HighScore ) );
		}
	}
	
	/// <summary>
	/// Writes "HighScore" as a side effect, so a second call in the same round returns false. A
	/// score equal to the best is not a high score.
	/// </summary>
	private bool isHiscore(){
		if( score > SaveManager.loadValueLong( "HighScore" ) ){
			SaveManager.saveValue( "HighScore", score );
			return true;
		}else{
			return false;
		}
	}
	
	private IEnumerator createGameScore(){
		yield return new WaitForSeconds(1f);
		// Replaces any leftover label, and the new one starts from the current score.
		removeGameScore();
		string scoreText = score.ToString();

		gameScoreUIText = T2DString.createString<T2DString>( scoreText, SCORE_POSITION_INGAME, 0.75f, FAlign.LEFT, FAlign.TOP, FontColor.Silver );
		gameScoreUIText.bounceOnceFast(0f);		
	}
	
	private void removeGameScore(){
		T2D.safeDestroy( ref gameScoreUIText );
	}
	
	private void createResult( long _result ){
		removeResultScore();
	}
	
	private void removeResultScore(){
		ResultDoubleLabel.instance.hide();
	}
	
	private IEnumerator resultIn( long _result ){
		yield return new WaitForSeconds(0.5f);
		
		// After the first 0.5 seconds, outside Car mode and after at least one round, it waits 3
		// more seconds and asks for the "Coins" step. Otherwise it stops every coroutine of this
		// module, including itself.
		if( SaveManager.loadValueInt( "RoundCount" ) >= 1 && Lantalin.gameMode != GameMode.Car ){
			yield return new WaitForSeconds(3f);
			Lantalin.dispatchEvent( new MessagePEventObject( PEvent.ResultLoop, "Coins" ) );
		}else{
			StopAllCoroutines();
		}
	}
	
	private void resultOut(){
	}
	
	private IEnumerator fanfareIn( long _result ){
		
		if( Lantalin.gameMode != GameMode.Car ){
			dispatchDelayedEvent( 0.1f, new MessagePEventObject( PEvent.EffectAudio, "SlamInScreen" ) );
			yield return new WaitForSeconds(0.5f);	
		}
		
		if( Lantalin.gameMode == GameMode.Car ){
			dispatchDelayedEvent( 0.1f, new MessagePEventObject( PEvent.EffectAudio, "SlamInScreen" ) );
			Lantalin.dispatchEvent( new PEventObject( PEvent.StopUpdatingScores ) );
			// In Car mode this also ends this coroutine, so the 10-second wait below never runs.
			StopAllCoroutines();
		}
		
		if( SaveManager.loadValueInt( "RoundCount" ) >= 1 && Lantalin.gameMode != GameMode.Car ){
			yield return new WaitForSeconds(10f);
			Lantalin.dispatchEvent( new MessagePEventObject( PEvent.ResultLoop, "Coins" ) );
		}else{
			StopAllCoroutines();
		}
	}
	
	public static long getCurrentScore(){
		return score;
	}
	
}
