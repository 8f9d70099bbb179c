/// <summary>
/// Contract for an ad provider: a name, initialisation, and per-placement readiness checks, caching
/// and showing.
/// </summary>
public interface IAdService
{
    string getName();
    void init();
    bool hasAdReady(AdPlacement _placement);
    void cacheAd(AdPlacement _placement);
    void showAd(AdPlacement _placement);
}
