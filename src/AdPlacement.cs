/// <summary>
/// Points in the game where an ad can be requested; IAdService takes one of these on every call.
/// </summary>
public enum AdPlacement
{
    Default,
    Startup,
    CoinGuy,
    Preroll,
    CoinGift
}
