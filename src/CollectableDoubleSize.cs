/*
 * Size power-up pickup: it starts StarMode, hides its child renderer, runs the shared power-up
 * collection and destroys itself.
 */
using UnityEngine;

public class CollectableDoubleSize: PowerUpItem
{
	private Renderer m_renderer;

	private void Awake()
	{
		powerupType = PowerupType.Size;
		m_renderer = GetComponentInChildren<Renderer>();
	}

	public override void collect(GameObject _collector)
	{
		StarMode.StartPowerUp();
		m_renderer.enabled = false;

		base.collect(_collector);
		Destroy(gameObject);
	}
}
