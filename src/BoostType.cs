/// <summary>
/// Identifies each boost kind, with values numbered from zero in the order they are declared.
/// </summary>
public enum BoostType
{
    EndBlast,
    CoinMagnet,
    ExtraTime,
    ExtraMultiplier
}
