using UnityEngine;

public class StoreKitGoogleModule : AbstractModule
{

    public StoreKitGoogleModule() { }
}
