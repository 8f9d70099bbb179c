/// <summary>
/// In-app purchase items; CoinDoubler is set to 4, so 3 is skipped and the later items are 5 and 6.
/// </summary>
public enum ValvorioIAP
{
    CoinPack1,
    CoinPack2,
    CoinPack3,
    CoinDoubler = 4,
    SpeedBoots,
    MegaParty
}
