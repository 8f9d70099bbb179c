/*
 * Plays an end-of-round blast when the saved "endBlast" value is positive. The flag is read again
 * on each EnterGame. A TimerTick carrying 10 starts StarMode and runs a timed flash of EndBlast
 * events with "END" and "BLAST" effect texts.
 */
using UnityEngine;
using System.Collections;

public class SuperRandomBlastMegaHyperModule : AbstractModule
{
	/// <summary>
	/// Set only on EnterGame, so it stays false until the first EnterGame.
	/// </summary>
	private bool isEnabled;

    public SuperRandomBlastMegaHyperModule() { }

    public override void handleEvent( PEventObject thisEvent ) {
        switch( thisEvent.m_event )
        {
            case PEvent.EnterGame:
				if(SaveManager.loadValueInt( "endBlast" ) > 0){
					isEnabled = true;
				}else{
					isEnabled = false;
				}
                break;
			case PEvent.TimerTick:
				// TimerTick must arrive as an IntPEventObject; any other type makes this cast
				// throw.
				IntPEventObject intObj = (IntPEventObject)thisEvent;
				// Fires on every tick that carries 10, so two such ticks start two overlapping
				// flashes.
				if(isEnabled && intObj.m_int == 10){
					StarMode.StartPowerUp();
					StartCoroutine( flash() );
				}
				break;
		}
	}

	private IEnumerator flash ()
	{
		// Six EndBlast events over 1.1 s (0.2+0.1+0.3+0.1+0.1+0.3); "END" shows at 0.3 s and
		// "BLAST" at 0.7 s.
		Lantalin.dispatchEvent (new PEventObject (PEvent.EndBlast));
		yield return new WaitForSeconds (0.2f);

		Lantalin.dispatchEvent (new PEventObject (PEvent.EndBlast));
		yield return new WaitForSeconds (0.1f);

		Lantalin.dispatchEvent (new PEventObject (PEvent.EndBlast));
		Lantalin.dispatchEvent (new EffectTextPEventObject (PEvent.EffectText, "END", FontColor.Epic, 1.50f, FAlign.CENTER, FAlign.CENTER, EffectTextStyle.Bounce, 100));
		yield return new WaitForSeconds (0.3f);

		Lantalin.dispatchEvent (new PEventObject (PEvent.EndBlast));
		yield return new WaitForSeconds (0.1f);

		Lantalin.dispatchEvent (new EffectTextPEventObject (PEvent.EffectText, "BLAST", FontColor.Epic, 1.50f, FAlign.CENTER, FAlign.CENTER, EffectTextStyle.Bounce, 100));
		yield return new WaitForSeconds (0.1f);

		Lantalin.dispatchEvent (new PEventObject (PEvent.EndBlast));
		yield return new WaitForSeconds (0.3f);

		Lantalin.dispatchEvent (new PEventObject (PEvent.EndBlast));
	}
}
