using UnityEngine;

/// <summary>
/// Maps game lifecycle events to three pause view states. Exiting the game and game over both show
/// the out-of-game state. Pause shows the paused state, and resume or game start show the in-game
/// state.
/// </summary>
public class PauseModule : AbstractModule {

	private PauseView pauseView;
	
	public override void Awake () {
		
		base.Awake();
		
		// If no object exists at this path, GameObject.Find returns null and GetComponent throws
		// here.
		pauseView = GameObject.Find( "NGUI Root/PauseMenu" ).GetComponent<PauseView>();
	}
	
	
	public override void handleEvent (PEventObject _thisEvent) {
		switch( _thisEvent.m_event ){
		
		case PEvent.ExitGame: 
			pauseView.setStateOutGame();
			break;
			
		case PEvent.Pause:
			pauseView.setStatePaused();
			break;
		
		case PEvent.GameOver:
			pauseView.setStateOutGame();
			break;

		case PEvent.Resume:
			pauseView.setStateInGame();
			break;
		
		case PEvent.StartGame:
			pauseView.setStateInGame();
			break;
		}
	}

}
