// Stand-in for the platform store's in-app billing service (Google Play, Amazon), which is not rebuilt: every product
// asked for is on sale, every purchase answers unpaid and every restore finds nothing. Only test code sets paid, to
// play a store that takes the payment; the products so paid are then owned and a restore finds them.
using System;
using System.Collections.Generic;

public static class Billing
{
	public static bool paid;
	public static readonly List<string> owned = new List<string>();

	public static void queryProducts(string[] _productIds, Action<string[]> _onAvailable) { _onAvailable(_productIds); }

	public static void purchase(string _productId, Action<string> _onPaid, Action<string> _onUnpaid)
	{
		if (!paid)
		{
			_onUnpaid(_productId);
			return;
		}
		owned.Add(_productId);
		_onPaid(_productId);
	}

	public static void restore(Action<string[]> _onRestored) { _onRestored(owned.ToArray()); }
}
