/*
 * Keeps the personal best label on the main menu in step with the saved "HighScore". A
 * NewHighScore event sets a flag. The next Fanfare uses that flag to rebuild the label and slam it
 * in, and leaving the menu clears it.
 */
using UnityEngine;

public class LeaderboardsModule : AbstractModule{
	
	/// <summary>
	/// Cached label text. It is rebuilt at EnterGame, before the round can raise "HighScore", so
	/// the menu keeps showing the old best until Fanfare reveals the new one.
	/// </summary>
	private string lastShownHighScore = "0";
	
	private bool prepareFanfare;
	private bool hiscore;
	
	public void Start(){
		
		// Build the current high score string.
		lastShownHighScore = buildHiScoreString();
		MainMenuView.instance.setPersonalBest( lastShownHighScore );
	}

	public override void handleEvent( PEventObject thisEvent ){
		
		switch( thisEvent.m_event ){
		
		case PEvent.EnterMenu:
		case PEvent.CloseRewardLottery:
			// The personal best is only shown once at least one round has been counted.
			if( SaveManager.loadValueInt( "RoundCount" ) >= 1 ){
				MainMenuView.instance.showPersonalBest();
			}
			prepareFanfare = false;
			break;
			
		case PEvent.PrepareFanfare:
			prepareFanfare = true;
			break;
		
		case PEvent.EnterGame:
			// Build the current high score string.
			lastShownHighScore = buildHiScoreString();
			break;
			
			
		case PEvent.Fanfare:
			// Only runs if a NewHighScore came in since the last ExitMenu or OpenCoinGuyAdvert,
			// and the flag is cleared so the slam-in plays once.
			if( hiscore ){
				// Build the current high score string.
				lastShownHighScore = buildHiScoreString();
				MainMenuView.instance.setPersonalBest( lastShownHighScore );
				MainMenuView.instance.slamInPersonalBest();
				
				hiscore = false;
			}
			break;
		
		case PEvent.ExitMenu:	
		case PEvent.OpenCoinGuyAdvert:
			hiscore = false;
			// Puts back the cached text, which may be older than the saved high score.
			MainMenuView.instance.setPersonalBest( lastShownHighScore );
			StopAllCoroutines();
			break;
		
		case PEvent.LeaderboardsButtonPress:
			leaderBoardsButtonPress();
			break;
		
		case PEvent.NewHighScore:
			hiscore = true;
			break;
		
		case PEvent.ResetScores:
			// Reads the saved value directly instead of using the cached string.
			MainMenuView.instance.setPersonalBest( SaveManager.loadValueLong( "HighScore" ).ToString() );
			break;
		}   
	}
	
	private void leaderBoardsButtonPress(){
		if( Debug.isDebugBuild ){
			return;
		}
		
	}
	
	private string buildHiScoreString(){
		GameMode currentGameMode = Lantalin.gameMode;
				
		return SaveManager.loadValueLong( "HighScore" ).ToString();
		
	}

}
