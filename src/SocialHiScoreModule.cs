/*
 * Keeps the device's saved "HighScore" in step with the online scores kept through ValvorioFb.
 * Awake subscribes to the ValvorioFb logout event and initialises ValvorioFb, and OnDestroy
 * removes that subscription. After PostGameOver the saved best score is sent if the player is
 * logged in, and ExitGame queries the online scores. EnterMenu and ExitMenu show and hide the high
 * score list. On logout a dialog asks whether to reset the local score to 0; choosing Reset saves
 * 0 and dispatches ResetScores.
 */
using UnityEngine;
using System.Collections;

public class SocialHiScoreModule : AbstractModule {
    public SocialHiScoreModule() {
    }
    
    /// <summary>
    /// Static, so one pending dialog is shared by all instances; confirmClearHiscores sets it and
    /// either button handler clears it.
    /// </summary>
    private static ValvorioDialog ongoingConfirmationDialog = null;

    // Use this for initialization
    public override void Awake() {
        // Paired with the removal in OnDestroy, so a destroyed module is no longer called on
        // logout.
        ValvorioFb.playerLoggedOut += onLogout;
        ValvorioFb.init();

        base.Awake();
    }

    private void confirmClearHiscores() {
        string title = string.Format( "Reset local score" );
        string txt = string.Format( "Reset local highscore on device to 0 for next player? Your online score will remain unchanged." );

        ongoingConfirmationDialog = new ValvorioDialog( "Reset", "Keep" );
        ongoingConfirmationDialog.positiveEvent += confirmationPositive;
        ongoingConfirmationDialog.negativeEvent += confirmationNegative;
        ongoingConfirmationDialog.show( title, txt );
    }

    private void confirmationPositive() {
        // Handlers are removed before the reset, so the dialog keeps no reference to this module
        // once a choice is made.
        clearOngoingConfirmationDialog();
        // Only the local value is overwritten; ResetScores lets other listeners react to it.
        SaveManager.saveValue( "HighScore", 0 );
        Lantalin.dispatchEvent( new PEventObject( PEvent.ResetScores ) );
    }

    private void confirmationNegative() {
        clearOngoingConfirmationDialog();
    }

    private void clearOngoingConfirmationDialog() {
        // The null check makes a second call, with no dialog pending, do nothing.
        if( ongoingConfirmationDialog != null ) {
            ongoingConfirmationDialog.positiveEvent -= confirmationPositive;
            ongoingConfirmationDialog.negativeEvent -= confirmationNegative;
            ongoingConfirmationDialog = null;
        }
    }

    private void onLogout() {
        confirmClearHiscores();
        FbImageCache.logoutCleanup();
    }

    public override void handleEvent( PEventObject _thisEvent ) {
        switch( _thisEvent.m_event ) {
            case PEvent.PostGameOver:
                StartCoroutine( updateScores() );
                break;
            case PEvent.ExitGame:
                if( ValvorioFb.isLoggedIn() ) {
                    ValvorioFb.QueryScores();
                }
                break;
            case PEvent.EnterMenu:
                HighScoreList_NGUI.Show();
                break;
            case PEvent.ExitMenu:
                HighScoreList_NGUI.Hide();
                break;
        }
    }

    private IEnumerator updateScores() {
        // StartCoroutine runs up to this yield at once, so the score read below waits until the
        // next frame, after the current dispatch has finished.
        yield return null;

        // This sends the stored best score, not the last round's score; nothing is sent while
        // logged out.
        long currentLocalHiscore = SaveManager.loadValueLong( "HighScore" );
        if( ValvorioFb.isLoggedIn() ) {
            ValvorioFb.sendScore( currentLocalHiscore );
        }
    }

    public override void OnDestroy() {
        ValvorioFb.playerLoggedOut -= onLogout;
        base.OnDestroy();
    }


}
