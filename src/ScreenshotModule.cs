/*
 * Allows at most one screenshot sequence per menu visit. The sequence dispatches
 * PreScreenShotEffects, waits 0.3 seconds, then dispatches ScreenShotSaved.
 */
using UnityEngine;
using System.Collections;

public class ScreenshotModule : AbstractModule
{
	private bool screenshotAlreadyTakenThisMenuVisit;
	
	public override void handleEvent (PEventObject _eventObject)
	{
		PEvent e = _eventObject.m_event;
		switch (e)
		{
		case PEvent.EnterMenu:
			screenshotAlreadyTakenThisMenuVisit = false;
			break;
		case PEvent.ExitMenu:
			break;
		case PEvent.ScreenShotTrigger:
			// Further triggers are ignored until the next EnterMenu clears the flag.
			if( screenshotAlreadyTakenThisMenuVisit == true ){
				return;
			}
			screenshotAlreadyTakenThisMenuVisit = true;
			StartCoroutine( takeScreenShot() );
			break;
		default:
			break;
		}
	}
	
	private IEnumerator takeScreenShot(){
		
		Lantalin.dispatchEvent(new PEventObject(PEvent.PreScreenShotEffects));
		
		yield return new WaitForSeconds( 0.3f );

		Lantalin.dispatchEvent( new PEventObject( PEvent.ScreenShotSaved ) );
		
	}
}
