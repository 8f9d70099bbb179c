/*
 * The store on Amazon's app store: its product ids (SKUs), with the prices the store screen shows.
 */
using UnityEngine;

public class StoreKitAmazonModule : SharedIAPModule
{
    public StoreKitAmazonModule() { }

    protected override ValvorioIAPItem[] createItems()
    {
        return new ValvorioIAPItem[] {
            new ValvorioIAPItem( ValvorioIAP.CoinPack1, "amazon.coinpack1", "$0.99", 1000 ),
            new ValvorioIAPItem( ValvorioIAP.CoinPack2, "amazon.coinpack2", "$2.99", 5000 ),
            new ValvorioIAPItem( ValvorioIAP.CoinPack3, "amazon.coinpack3", "$4.99", 12000 ),
            new ValvorioIAPItem( ValvorioIAP.CoinDoubler, "amazon.coindoubler", "$1.99", 0 ),
            new ValvorioIAPItem( ValvorioIAP.SpeedBoots, "amazon.speedboots", "$0.99", 0 ),
            new ValvorioIAPItem( ValvorioIAP.MegaParty, "amazon.megaparty", "$0.99", 0 )
        };
    }
}
