/*
 * The menu screen: entering it shows MainMenuView and the coins and lets the back button ask to
 * quit; the quit confirmation screen asks with a dialog, quitting on yes and going back to the
 * menu otherwise.
 */
using System.Collections;
using UnityEngine;

public class MenuModule : AbstractModule
{
	public override void handleEvent( PEventObject thisEvent )
	{
		switch( thisEvent.m_event )
		{
			case PEvent.EnterMenu:
				MainMenuView.instance.show();
				CoinView.show();
				QuitConfirmation.enableQuittingWithBackButton();
				break;
			case PEvent.ExitMenu:
				QuitConfirmation.disableQuittingWithBackButton();
				CoinView.hide();
				MainMenuView.instance.hide();
				break;
			case PEvent.EnterQuitConfirmation:
				StartCoroutine( askToQuit() );
				break;
		}
	}

	public override void OnDestroy()
	{
		QuitConfirmation.disableQuittingWithBackButton();
		base.OnDestroy();
	}

	private IEnumerator askToQuit()
	{
		// The back press that led here is still being handed to the back stack: the dialog waits a frame so that it does not take it.
		yield return null;
		ValvorioDialog dialog = new ValvorioDialog( "Quit", "Cancel" );
		dialog.positiveEvent += Application.Quit;
		dialog.negativeEvent += () => Lantalin.instance.changeStateTo( LantalinState.Menu );
		dialog.show( "QUIT?", "Do you want to quit the game?" );
	}
}
