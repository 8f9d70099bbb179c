/// <summary>
/// Outcome of showing an ad; Fail is set to -1, so every shown outcome is zero or above.
/// </summary>
public enum AdDisplayResult
{
    Fail = -1,
    NormalShown,
    IncentivizedShown
}
