/*
 * Callback that takes the placement name of an interstitial that failed to load, together with an
 * obsolete alias delegate and an obsolete enum of ad errors.
 */
using System;

namespace Batch
{
    public delegate void FailedToLoadInterstitialHandler(string placement);
    [Obsolete("Use FailedToLoadInterstitialForPlacementHandler")]
    public delegate void FailedToLoadAdForPlacementHandler(string placement);
    [Obsolete("Batch Ads has been discontinued")]
    public enum AdsError {
        NETWORK_ERROR,
        NO_AD_AVAILABLE,
        UNKNOWN_PLACEMENT,
        UNEXPECTED_ERROR
    };
}
