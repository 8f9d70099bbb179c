using UnityEngine;

// Class just containing data for our IAP.
public class ValvorioIAPItem {
	
	public ValvorioIAP productType; // enum, temp. name.
	
	public string productID; // Product's ID, as used in the app store.
	public string cost; // This just for display purpose since it is being communicated by the server. We show this to player only.
	public int coinValue; // How much in-game coin you get for buying this product.
	public ValvorioIAPItem( ValvorioIAP _productType, string _productID, string _cost, int _coinValue ){
		productType = _productType;
		productID = _productID;
		cost = _cost;
		coinValue = _coinValue;
	}
	
}
