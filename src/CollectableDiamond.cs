/*
 * Power-up pickup that grants coinCount coins, doubled under either saved coin-doubler flag. It
 * shows the amount as gold text and spawns a CoinExplosion four units up.
 */
using UnityEngine;

public class CollectableDiamond: PowerUpItem
{
	[SerializeField]
	private int coinCount;
	
	public override void collect(GameObject _collector)
	{	

		if ((SaveManager.loadValueBool("Coindoubler") || SaveManager.loadValueBool("Coindoubler_free")))

		{
			coinCount = coinCount * 2;
		}
		Lantalin.dispatchEvent(new CoinPEventObject(PEvent.CoinsReceived, coinCount, true));
		Lantalin.dispatchEvent(new EffectTextPEventObject(PEvent.EffectText, "EXTRA COINS\n$" + coinCount, FontColor.Gold));	
		
		Vector3 blobPos = transform.position;
		blobPos.y += 4;
	
		T3D.instantiate("CoinExplosion", blobPos);
		// Destroy is deferred until the end of the frame, so the base collection below still runs.
		Destroy(gameObject);
		base.collect(_collector);
	}
}
