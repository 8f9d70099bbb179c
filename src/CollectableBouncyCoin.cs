/*
 * Coin pickup whose value is scaled by a static multiplier that all bouncy coins share. setDoubled
 * sets it to 2 or 1. Collecting reports the scaled value as a CoinsReceived event and to
 * coinPickedUp listeners, then returns the object to the prop pool when it has ReturnToPoolTimed,
 * and destroys it otherwise.
 */
using UnityEngine;

public class CollectableBouncyCoin: CollectableItem
{
	[SerializeField]
	private int coinValue;

	public static int coinMultiplier = 1;
	public static event System.Action<int> coinPickedUp;

	public static void setDoubled(bool _doubled)
	{
		if (_doubled) {
			coinMultiplier = 2;
		} else {
			coinMultiplier = 1;
		}
	}

	public override void collect(GameObject _collector)
	{
		// A coinValue of 5 with doubling on gives 10.
		Lantalin.dispatchEvent(new CoinPEventObject(PEvent.CoinsReceived, coinValue * coinMultiplier, true));
		if (coinPickedUp != null) {
			coinPickedUp(coinValue * coinMultiplier);
		}		
		base.collect(_collector);
		OnPrepareScene();
	}

	protected override void OnPrepareScene()
	{
		ReturnToPoolTimed timedReturner = gameObject.GetComponent<ReturnToPoolTimed>();
		if (timedReturner != null) {
			PropBreakPool.returnToPool(gameObject);
		} else {
			Destroy(gameObject);
		}
	}
}
