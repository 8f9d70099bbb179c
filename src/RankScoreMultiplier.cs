/// <summary>
/// Derives a score multiplier from the saved completed-set count: load sets it to that count plus
/// one, capped at 30 (4 sets gives 5), then notifies any multiplierUpdatedEvent subscribers.
/// calculateMultiplierForMissionSet returns the set number itself under the same cap, leaving the
/// stored value unchanged.
/// </summary>
public static class RankScoreMultiplier
{
    public const int MAX_INCLUSIVE_MULTIPLIER = 30;
    public const int LAST_MULTIPLIER_REWARD_SET = 29;

    public static event System.Action<int> multiplierUpdatedEvent;

    public static int multiplier
    {
        get;
        private set;
    }

    public static void load()
    {
        multiplier = 1;
        multiplier += SaveManager.loadValueInt("SetsCompleted");
        if( multiplier > MAX_INCLUSIVE_MULTIPLIER )
        {
            multiplier = MAX_INCLUSIVE_MULTIPLIER;
        }

        if( multiplierUpdatedEvent != null )
        {
            multiplierUpdatedEvent(multiplier);
        }
    }

    public static int calculateMultiplierForMissionSet(int _missionSetNumber)
    {
        int multiplier = 0;
        multiplier += _missionSetNumber;
        if( multiplier > MAX_INCLUSIVE_MULTIPLIER )
        {
            multiplier = MAX_INCLUSIVE_MULTIPLIER;
        }

        return multiplier;
    }
}
