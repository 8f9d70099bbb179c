/// <summary>
/// Result label orderings; DEFAULT is zero, so it is the value of any unassigned option.
/// </summary>
public enum ResultLabelOption
{
    DEFAULT,
    CoinsThenScoreSlamBothRollScore,
    ScoreThenCoinsNoRoll
}
