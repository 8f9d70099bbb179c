/*
 * Coin pickup that reports its value and spawns a CoinExplosion four units above itself. It then
 * notifies coinPickedUp listeners and destroys itself.
 */
using UnityEngine;

public class CollectableCoin: CollectableItem
{
	[SerializeField]
	private int coinValue;

	public static event System.Action<int> coinPickedUp;

	public override void collect(GameObject _collector)
	{
		//check if coinDoubler is enabled - or was enabled 

		if ((SaveManager.loadValueBool("Coindoubler") || SaveManager.loadValueBool("Coindoubler_free")))
		{
			// Either saved flag doubles the value, for example 5 becomes 10. The product is
			// written back into the field.
			coinValue = coinValue * 2;
		}

		Lantalin.dispatchEvent(new CoinPEventObject(PEvent.CoinsReceived, coinValue, true));
		Vector3 blobPos = transform.position;
		blobPos.y += 4;

		T3D.instantiate("CoinExplosion", blobPos);

		if (coinPickedUp != null) {
			coinPickedUp(coinValue);
		}

		base.collect(_collector);
		Destroy(gameObject);
	}
}
