/*
 * Speed power-up pickup that starts PowerupSpeed, runs the shared power-up collection, then
 * destroys itself.
 */
using UnityEngine;

public class CollectableDoubleSpeed: PowerUpItem
{
	private void Awake()
	{
		powerupType = PowerupType.Speed;
	}

	public override void collect(GameObject _collector)
	{
		PowerupSpeed.StartPowerUp();
		base.collect(_collector);
		Destroy(gameObject);
	}
}
