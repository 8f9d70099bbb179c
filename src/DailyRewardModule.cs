/*
 * Grants a coin reward once per calendar day. On start and on resume, it compares now with a saved
 * "NextRewardTime" midnight. When that time is reached, it raises DaysInARow, arms
 * shouldClaimReward and schedules the next midnight. The reward is paid when the menu is entered,
 * and only after at least one round has been played. DaysInARow resets if the player returns after
 * midnight two days past the last recorded play time.
 */
using System;
using System.Globalization;
using MTools;
using UnityEngine;


public class DailyRewardModule : AbstractModule
{
    public static int[] DAILY_REWARD_AMOUNTS = new[] { 100, 150, 200, 250, 300, 350, 400, 450, 500, 550, 600, 650, 700 };

    private bool shouldClaimReward = false;

    #region Reward Funcs
    public void Start()
    {
        checkPlayerReturnTime();
    }
    #endregion //Reward Funcs

    #region Handle Event Funcs
    public override void handleEvent(PEventObject thisEvent)
    {
        PEvent eType = thisEvent.m_event;
        
        switch (eType)
        {
            case PEvent.EnterMenu:
                rewardPlayerReturn();
                break;
        }
    }
    #endregion Event Handling Funcs

    #region Unity Funcs
    public void OnApplicationPause(bool _lostFocus)
    {
        if (!_lostFocus)
        {
            checkPlayerReturnTime();

            if (Lantalin.instance.state == LantalinState.Menu)
            {
                rewardPlayerReturn();
            }
        }
    }
    #endregion  //Unity Funcs

    #region Unity Funcs
    private void saveLastPlayTime()
    {
        DateTime now = DateTime.Now;
        // The "u" format does not convert the value, so the text holds local clock time marked Z.
        // Parsing it with AdjustToUniversal keeps the same clock values, and DateTime comparisons
        // ignore Kind.
        string nowStr = now.ToString("u", CultureInfo.InvariantCulture);        
        SaveManager.saveValue("LastRewardTime", nowStr, false);
    }

    private void returnComboExpiryCheck( DateTime _localNow )
    {
        string lastPlayStr = SaveManager.loadValueString("LastRewardTime", false);

        DateTime lastPlayTime;
        bool success = DateTime.TryParseExact(lastPlayStr, "u", CultureInfo.InvariantCulture
                                                 , DateTimeStyles.AdjustToUniversal, out lastPlayTime);

        if ( success )
        {
            DateTime lastPlayPlusOneDay = getReturnComboVoidingDay( lastPlayTime );
            // Example: a last play on Monday at 15:00 gives Wednesday 00:00. Returning at
            // Wednesday 00:01 resets the streak, so the player must return by the end of the next
            // day.
            if( _localNow > lastPlayPlusOneDay )
            {
                SaveManager.saveValue( "DaysInARow", 0 );
            }
        }
    }

    private DateTime getReturnComboVoidingDay( DateTime lastPlayTime )
    {
        DateTime time = lastPlayTime.AddDays( 2.0 );

        return new DateTime( time.Year, time.Month, time.Day, 0, 0, 0, 0 );
    }

    private void checkPlayerReturnTime()
    {
        // ReturnedToGame is sent on every start and resume, before any reward logic.
        Lantalin.dispatchEvent( new PEventObject( PEvent.ReturnedToGame ) );

        DateTime now = DateTime.Now;
        DateTime nextRewardTime;

        string nextRewardStr = SaveManager.loadValueString("NextRewardTime", false);

        bool success = DateTime.TryParseExact(nextRewardStr, "u", CultureInfo.InvariantCulture
                                                 , DateTimeStyles.AdjustToUniversal, out nextRewardTime);

        //session has expired if cannot parse time or if next reward time is earlier than now
        if (!success)
        {
            // On a first run or unparsable text, only the next midnight is scheduled. No reward is
            // armed and the last play time is not saved.
            saveNextRewardableTime( now );
            return;
        }
        else
        {
        	// The expiry check runs before the increment, so a lapsed streak resets to 0 and then
        	// becomes 1.
        	returnComboExpiryCheck( now ); //first see if current play conditions void return combo
            if (now >= nextRewardTime)
            {
                SaveManager.addToValue("DaysInARow", 1);
                shouldClaimReward = true;
                saveNextRewardableTime( now );
            }
        }
        saveLastPlayTime();
    }

    private void rewardPlayerReturn()
    {
        // No reward is paid before the first round. The armed flag stays set, so the reward waits
        // for a later menu entry.
        if (SaveManager.loadValueInt("RoundCount") < 1)
            return;

        if (!shouldClaimReward)
            return;

        shouldClaimReward = false;

        // A random amount is drawn from the table. On Fridays it is replaced by a fixed amount
        // with a different notification.
        int amount = ArrayTools.getRandomFromArray(DAILY_REWARD_AMOUNTS);

        if (DateTime.Now.DayOfWeek == DayOfWeek.Friday)
        {
            amount = Constants.FRIDAY_REWARD_AMOUNT;
            Lantalin.dispatchEvent(new CallbackMessagePEventObject(PEvent.SendNotification, "Friday Party!\n$" + amount.ToString()));
        }
        else
        {
            Lantalin.dispatchEvent(new CallbackMessagePEventObject(PEvent.SendNotification, "Daily Reward\n$" + amount.ToString()));
        }

        Lantalin.dispatchEvent(new CoinPEventObject(PEvent.CoinsReceived, amount, false, false));

        T3D.instantiate("CoinRain");
    }

    private static void saveNextRewardableTime(DateTime _now)
    {
        DateTime next = getNextRewardableDate( _now );
        string nextStr = next.ToString("u", CultureInfo.InvariantCulture);
        SaveManager.saveValue("NextRewardTime", nextStr, false);
    }

    private static DateTime getNextRewardableDate(DateTime _now)
    {
        // Example: at 23:59 this gives the next day at 00:00, so the next reward can come a minute
        // later.
        DateTime next = _now.AddDays(1.0);

        return new DateTime(next.Year, next.Month, next.Day, 0, 0, 0, 0);
    }
    #endregion //Unity Funcs
}
