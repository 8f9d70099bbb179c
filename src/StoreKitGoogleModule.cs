/*
 * The store on Google Play: its product ids, with the prices the store screen shows.
 */
using UnityEngine;

public class StoreKitGoogleModule : SharedIAPModule
{

    public StoreKitGoogleModule() { }

    /// <summary>
    /// Returns a new array on each call. The last argument is nonzero only for the three coin
    /// packs, and each product id is the Amazon id without its "amazon." prefix.
    /// </summary>
    protected override ValvorioIAPItem[] createItems()
    {
        return new ValvorioIAPItem[] {
            new ValvorioIAPItem( ValvorioIAP.CoinPack1, "coinpack1", "$0.99", 1000 ),
            new ValvorioIAPItem( ValvorioIAP.CoinPack2, "coinpack2", "$2.99", 5000 ),
            new ValvorioIAPItem( ValvorioIAP.CoinPack3, "coinpack3", "$4.99", 12000 ),
            new ValvorioIAPItem( ValvorioIAP.CoinDoubler, "coindoubler", "$1.99", 0 ),
            new ValvorioIAPItem( ValvorioIAP.SpeedBoots, "speedboots", "$0.99", 0 ),
            new ValvorioIAPItem( ValvorioIAP.MegaParty, "megaparty", "$0.99", 0 )
        };
    }
}
