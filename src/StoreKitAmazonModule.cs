using UnityEngine;

public class StoreKitAmazonModule : AbstractModule
{
    public StoreKitAmazonModule() { }
}
