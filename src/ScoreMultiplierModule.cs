/*
 * Shows the score multiplier as a label to the left of the in-game score in Normal and PrinterJam
 * modes. The label is drawn after the countdown and redrawn only when the value, cut to one
 * decimal, changes. Multiplier changes outside the Game state are ignored.
 */
using UnityEngine;
using System.Collections;

public class ScoreMultiplierModule : AbstractModule{

	private T2DString multiplierUIText;
	/// <summary>
	/// The value last drawn, compared against to skip redrawing an unchanged label.
	/// </summary>
	private float multiplier = 1;

	public override void handleEvent (PEventObject thisEvent) {
		switch( thisEvent.m_event ){
		
		case PEvent.ExitGame:
			StopAllCoroutines();
			StartCoroutine( exitIngame() );
			break;
			
		case PEvent.StartCountdown:
			if( Lantalin.gameMode == GameMode.Normal || Lantalin.gameMode == GameMode.PrinterJam ){
				StopAllCoroutines();
				StartCoroutine( showMultiplierInCountdown() );
			}
			break;
			
		case PEvent.ScoreMultiplierChange:
			if( Lantalin.instance.state != LantalinState.Game ){
				return;
			}			
			float newMultiplier = (thisEvent as FloatPEventObject).m_float;
			createMultiplier( newMultiplier );
			break;		
		}
	}
	
		

	private IEnumerator showMultiplierInCountdown(){
		yield return new WaitForSeconds(1f);
		float tempMultiplier = GameModule.getScoreMultiplier();
		// Zeroing this forces createMultiplier to draw even when the value matches the one drawn
		// before.
		multiplier = 0;
		createMultiplier( tempMultiplier );
	}
	
	private IEnumerator exitIngame(){
	
		if( multiplierUIText != null ){
			multiplierUIText.fadeOut(0f);
		}
		yield return new WaitForSeconds(0.25f);
		removeMultiplier();
	}
	

	
	private void createMultiplier( float _multiplier ){
		
		// Endless mode never shows a multiplier.
		if( Lantalin.gameMode == GameMode.Endless ){
			return;
		}
				
		// Cuts the value to one decimal through its text. For example, 2.57 splits into "2" and
		// "57", giving 2 + 5 × 0.1 = 2.5. With no '.' in the text the value is used as is.
		string[] strArr = _multiplier.ToString().Split( char.Parse(".") );
		
		float newMultiplier = _multiplier;
		
		if( strArr.Length > 1 ){
			string multiplierDecimals = strArr[1];
			newMultiplier = float.Parse( strArr[0] ) + float.Parse( multiplierDecimals.Substring( 0, 1 ) ) * 0.1f;	
		}
				
		if( multiplier == newMultiplier ){
			return;
		}
		
		removeMultiplier();
		
		multiplier = newMultiplier;
		 
		// Right-aligned 10 units left of the score anchor, so the text ends just before the score.
		Vector3 relative = ScoreModule.SCORE_POSITION_INGAME + Vector3.left * 10;
		// With this format, 2.5 becomes "X2.5" and 2 becomes "X2".
		multiplierUIText = T2DString.createString<T2DString>( string.Format("X{0:0.#}", newMultiplier ), relative, 0.75f, FAlign.RIGHT, FAlign.TOP, FontColor.Epic );
		multiplierUIText.slamInScreenSmall();
	}

	private void removeMultiplier(){
		T2D.safeDestroy( ref multiplierUIText );
	}

	
}
