using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CoinMagnet : MonoBehaviour
{
	private const float DELAY_BEFORE_COIN_PICKUP = 0.2f;
	private const float COIN_VELOCITY = 400;

	private List<Rigidbody> coins;

	private Vector3 currentPosition;

	public int count;

	void Awake()
	{
		coins = new List<Rigidbody>(100);	//arbitrary amount specified

		CoinMagnetCoinCast.coinPickedUp -= AddCoin;
		CoinMagnetCoinCast.coinPickedUp += AddCoin;
	}

	public void AddCoin(Rigidbody _object)
	{
		StartCoroutine(AddCoinDelayed(_object));
	}

	IEnumerator AddCoinDelayed(Rigidbody _object)
	{
		yield return new WaitForSeconds(DELAY_BEFORE_COIN_PICKUP);
		if (_object != null && _object.gameObject.activeSelf) {
			//remove gravity - it has zero use while the coins are drawn - also, this fixes coin speed which was thus far sometimes divergent up to a point where the coins were ejected from the arena.
			_object.useGravity = false;

			//add to list
			coins.Add(_object);
		}
	}

	void OnDestroy()
	{
		CoinMagnetCoinCast.coinPickedUp -= AddCoin;
	}

	void FixedUpdate()
	{
		currentPosition = transform.position;
		currentPosition.y = 2;

		count = coins.Count;
		Vector3 dirToCenter;
		for (int i = coins.Count - 1; i >= 0; i--) {
			if (coins[i] != null && coins[i].gameObject.activeSelf) {
				dirToCenter = currentPosition - coins[i].transform.position;
				coins[i].AddForce(dirToCenter * COIN_VELOCITY * Time.fixedDeltaTime);
			} else {
				coins.Remove(coins[i]);
			}
		}
	}
}
