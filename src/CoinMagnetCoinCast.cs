/*
 * Every 0.2 seconds, unless the game is paused, finds colliders on layer 23 inside a sphere around
 * this object and reports each active attached rigidbody through the static coinPickedUp event.
 * The radius is set once in Awake from the saved PowMagnet level, so a later change to that level
 * affects only new instances. Each reported body is first moved to layer 18, which takes it out of
 * the cast mask so later casts skip it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CoinMagnetCoinCast : MonoBehaviour
{
	private const float DEFAULT_RADIUS = 5;
	public const float ADDITIVE_RADIUS = 1.3f;
	private LayerMask castMask = 1 << 23;
	private float radius = 10;
	private float intervall = 0.2f;
	public static event System.Action<Rigidbody> coinPickedUp;

	void OnDestroy()
	{
		StopAllCoroutines();
	}

	void Awake()
	{
		// Level 0 gives radius 5, and level 3 gives 5 + 1.3 * 3 = 8.9.
		radius = DEFAULT_RADIUS + ADDITIVE_RADIUS * SaveManager.loadValueInt("PowMagnet");
		StartCoroutine(castCoinsEnumerator());
	}

	IEnumerator castCoinsEnumerator()
	{
		while (true) {
			yield return new WaitForSeconds(intervall);
			if (!GameModule.isGamePaused()) {
				castCoins();
			}
		}
	}

	void castCoins()
	{
		Collider[] hitColliders = Physics.OverlapSphere(transform.position, radius, castMask);
		//iterate backwards while yanking the nearbycoins out of the game space
		Rigidbody coinBody;
		for (int i = hitColliders.Length - 1; i > -1; i--) {
			coinBody = hitColliders[i].attachedRigidbody;
			if (coinBody != null && coinBody.gameObject.activeSelf) {
				coinBody.gameObject.layer = 18;
				if (coinPickedUp != null) {
					coinPickedUp(coinBody);
				}
			}
		}
	}
}
