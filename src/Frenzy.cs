/*
 * The frenzy (the disco party): ForceFrenzyEnter starts it, or restarts its full duration when it
 * runs, for Constants.FRENZY_DURATION plus a little for each saved PowDisco level. Start and end
 * go out as the static events and as EnterFrenzy/ExitFrenzy, with the score multiplier shown
 * raised by Constants.FRENZY_MULTIPLIER meanwhile. Game end or exit stops it early. A round start
 * brings in the mega party's disco effects when they are bought (again after the scene is loaded anew).
 */
using System;
using UnityEngine;

public class Frenzy : MonoBehaviour
{
	public const float EXTRA_DURATION_PER_LEVEL = 1f;

	public static event Action FrenzyStarted;
	public static event Action FrenzyEnded;

	private Timer frenzyTimer;
	private static Frenzy instance = null;
	private static bool inFrenzy = false;

	public static bool isInFrenzy()
	{
		return inFrenzy;
	}

	public static void ForceFrenzyEnter()
	{
		instance.enterFrenzy();
	}

	private void Awake()
	{
		instance = this;
		inFrenzy = false;
		MegaDiscoEffect.unload();
		GameModule.gameStarting += MegaDiscoEffect.checkIfNeeded;
		GameModule.gameEnded += onGameEnded;
		GameModule.exitGame += onGameEnded;
	}

	private void enterFrenzy()
	{
		float duration = Constants.FRENZY_DURATION + SaveManager.loadValueInt( DataKeys.UPGRADE_DISCO ) * EXTRA_DURATION_PER_LEVEL;
		if( !inFrenzy )
		{
			inFrenzy = true;
			if( FrenzyStarted != null )
				FrenzyStarted();
			Lantalin.dispatchEvent( new PEventObject( PEvent.EnterFrenzy ) );
			Lantalin.dispatchEvent( new FloatPEventObject( PEvent.ScoreMultiplierChange, GameModule.getScoreMultiplier() ) );
			frenzyTimer = Timer.create();
		}
		else
		{
			frenzyTimer.resetClear();
		}
		frenzyTimer.setTimer( duration, exitFrenzy, false );
	}

	private void onGameEnded()
	{
		if( inFrenzy )
			exitFrenzy();
	}

	private void exitFrenzy()
	{
		inFrenzy = false;
		if( FrenzyEnded != null )
			FrenzyEnded();
		Lantalin.dispatchEvent( new PEventObject( PEvent.ExitFrenzy ) );
		Lantalin.dispatchEvent( new FloatPEventObject( PEvent.ScoreMultiplierChange, GameModule.getScoreMultiplier() ) );
		if( frenzyTimer != null )
			frenzyTimer.destroy();
	}

	private void OnDestroy()
	{
		instance = null;
		GameModule.gameStarting -= MegaDiscoEffect.checkIfNeeded;
		GameModule.gameEnded -= onGameEnded;
		GameModule.exitGame -= onGameEnded;
	}
}
