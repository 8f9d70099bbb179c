/// <summary>
/// Kinds of mission rule, each naming the player action that a mission tracks.
/// </summary>
public enum MissionRuleType
{
    CollectCoins,
    BreakDoor,
    CollectPowerups,
    BreakProps,
    PlayWithWeapon,
    CompleteDailyWords,
    UseBoosts
}
