/*
 * Maps game lifecycle events to full-screen effects and keeps no state of its own. The screen is
 * dimmed for menus, pause and game over, and flashed white when play, the tutorial or a frenzy
 * starts or ends. While a frenzy is on, the border flashes magenta. Frenzy status is read from
 * Frenzy.isInFrenzy so the border can be restored after a resume or timer sleep.
 */
using UnityEngine;

public class BackgroundModule : AbstractModule
{
	public override void handleEvent( PEventObject _thisEvent )
	{
		switch( _thisEvent.m_event )
		{
			case( PEvent.EnterMenu):
				ScreenDimmer.show();
				break;
			case( PEvent.ExitMenu ):
				break;
			case( PEvent.ExitGame ):
				StopAllCoroutines();
				break;
			case( PEvent.StartTutorial ):
				ScreenDimmer.hide();
				ScreenFlasher.flashColor( Color.white );
				break;
			case( PEvent.ExitTutorial ):
			case( PEvent.EnterGame ):
				ScreenDimmer.hide();
				ScreenBorderFlasher.stop();
				break;
			case( PEvent.StartGame ):
				ScreenDimmer.hide();
				ScreenFlasher.flashColor( Color.white );
				break;
			case( PEvent.GameOver ):
				StopAllCoroutines();
				ScreenBorderFlasher.stop();
				ScreenDimmer.show();
				break;
			case( PEvent.Pause ):
				StopAllCoroutines();
				ScreenBorderFlasher.stop();
				ScreenDimmer.show();
				break;
			case( PEvent.Resume ):
				ScreenDimmer.hide();
				// Pause stops the border flash, so resuming in the middle of a frenzy has to
				// restart it here.
				if( Frenzy.isInFrenzy() )
				{
					ScreenBorderFlasher.flashColor( Color.magenta );
				}
				break;
			case( PEvent.EnterFrenzy ):
				ScreenBorderFlasher.flashColor( Color.magenta );
				ScreenFlasher.flashColor( Color.white );
				break;
			case( PEvent.ExitFrenzy ):
				StopAllCoroutines();
				ScreenBorderFlasher.stop();
				ScreenFlasher.flashColor( Color.white );
				break;
			case( PEvent.TimerSleepStarted ):
				// The frenzy border pauses only while the timer sleeps; TimerSleepEnded below
				// restarts it if the frenzy is still on.
				if( Frenzy.isInFrenzy() )
				{
					ScreenBorderFlasher.stop();
				}
				break;
			case( PEvent.TimerSleepEnded ):
				if( Frenzy.isInFrenzy() )
				{
					ScreenBorderFlasher.flashColor( Color.magenta );
				}
				break;
			case( PEvent.PreScreenShotEffects ) :
				ScreenFlasher.flashColor( Color.white );
				break;
			case( PEvent.EndBlast ):
				Color blastColor;
				// The int overload of Random.Range excludes its maximum, so rand is 0, 1 or 2,
				// giving red, green and blue one chance in three each.
				float rand = UnityEngine.Random.Range(0,3);
				if( rand < 1f )
				{
					blastColor = Color.red;
				}
				else if( rand < 2f )
				{
					blastColor = Color.green;
				}
				else
				{
					blastColor = Color.blue;
				}
				
				ScreenFlasher.flashColor(blastColor);
				break;
		}
	}
}
