/*
 * Callback that takes a placement name once an interstitial is ready; the second delegate is
 * marked obsolete in favour of the first.
 */
using System;

namespace Batch
{
    public delegate void InterstitialReadyHandler(string placement);
    [Obsolete("Use InterstitialReadyHandler")]
    public delegate void AdAvailableForPlacementHandler(string placement);
}
