/*
 * On a mystery box: when it breaks, it drops a coin while coins are allowed in the round.
 */
using UnityEngine;

public class MysteryBoxBreakEffect : AbstractDeath
{
	private const string COIN_PREFAB = "Collectables/Coin";
	private static bool coinsEnabled;

	public static void enableCoins()	{	coinsEnabled = true;	}

	public static void disableCoins()	{	coinsEnabled = false;	}

	public override void die()
	{
		if( coinsEnabled )
		{
			GameObject coin = (GameObject)Instantiate( Resources.Load( COIN_PREFAB ), transform.position, Quaternion.identity );
			coin.transform.parent = transform.parent;
		}
		base.die();
	}
}
