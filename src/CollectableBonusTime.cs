/*
 * Freeze power-up pickup that starts the freeze power-up, hides its child renderer, runs the
 * shared power-up collection and destroys itself.
 */
using UnityEngine;

public class CollectableBonusTime: PowerUpItem
{
	private Renderer m_renderer;

	private void Awake()
	{
		powerupType = PowerupType.Freeze;
		m_renderer = GetComponentInChildren<Renderer>();
	}

	public override void collect(GameObject _collector)
	{
		PowerupFreeze.StartPowerUp();
		m_renderer.enabled = false;
		Destroy(gameObject);
		base.collect(_collector);
		Destroy(gameObject);
	}
}
