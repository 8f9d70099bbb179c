/*
 * Sequences the end-of-round celebration. PrepareFanfare arms a flag. The next menu entry starts
 * the coin or score count-up, and finished coins chain to scores. Finished scores fire Fanfare
 * with the highest parameter recorded, which spawns an effect. ExitMenu destroys that effect,
 * stops this component's coroutines and resets the parameter.
 */
using UnityEngine;


public class FanfareModule : AbstractModule
{
	#region Global Variables
	private int fanfareParameter;
    private bool prepareFanfare;
    private GameObject fanfareEffectObject;
	#endregion
	
	#region Handle Event Functions
	public override void handleEvent( PEventObject thisEvent )
	{
		switch( thisEvent.m_event )
		{
            case PEvent.EnterMenu:
                if (prepareFanfare)
                {
                    // Players with at least one round see coins first. Others go straight to
                    // scores.
                    if (SaveManager.loadValueInt("RoundCount") >= 1)
                    {
                        dispatchDelayedEvent(1.0f, new PEventObject(PEvent.StartUpdatingCoins));
                    }
                    else
                    {
                        dispatchDelayedEvent(1.0f, new PEventObject(PEvent.StartUpdatingScores));
                    }
                }
                // The flag is cleared on every menu entry, so only the first entry after arming
                // starts a count-up.
                prepareFanfare = false;

                break;
			case PEvent.PrepareFanfare:
                prepareFanfare = true;
                ResultDoubleLabel.displayMode = ResultLabelOption.CoinsThenScoreSlamBothRollScore;
                break;
            case PEvent.StopUpdatingCoins:
                
                //this is only triggered when frickrider ends, ugly.. but so is frickrider
                if (Lantalin.gameMode == GameMode.Car)
                    Lantalin.dispatchEvent(new PEventObject(PEvent.StartUpdatingScores));
                else
                    dispatchDelayedEvent(1.0f, new PEventObject(PEvent.StartUpdatingScores));
                break;

            case PEvent.StopUpdatingScores:
                dispatchDelayedEvent(0.5f, new IntPEventObject(PEvent.Fanfare, fanfareParameter));
                break;
			case PEvent.Fanfare:
				IntPEventObject fanfareEvent = (IntPEventObject)thisEvent;
				switch( fanfareEvent.m_int )
				{
					case (int)FanfareParameter.Coins:
                        fanfareEffectObject = T3D.instantiate("CoinRain");
						break;
					case (int)FanfareParameter.HighScore:
                       fanfareEffectObject = T3D.instantiate("PostIt");
						break;
				}
                break;
			case PEvent.FanfareParameter:
				IntPEventObject parameterEvent = (IntPEventObject)thisEvent;
                // Only the largest value is kept until ExitMenu. Example: 2 followed by 1 keeps 2.
                if (parameterEvent.m_int > fanfareParameter)//only set if greater
					fanfareParameter = parameterEvent.m_int;
				break;
			case PEvent.ExitMenu:
                if (fanfareEffectObject != null)
                    Destroy(fanfareEffectObject);
                StopAllCoroutines();
				fanfareParameter = 0;
				break;
		}
	}
	#endregion
}
