/// <summary>
/// Special round kinds; FreeCoinDoubler is set to 2, so the value 1 is unused.
/// </summary>
public enum SpecialRoundType
{
    Normal,
    FreeCoinDoubler = 2
}
