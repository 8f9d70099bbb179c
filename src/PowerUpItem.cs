/*
 * Base for power-up pickups. collect raises the static collectedEvent with this item and
 * dispatches ActivatePoweUp, then the base raises the instance event.
 */
using UnityEngine;

public class PowerUpItem: CollectableItem
{
	public static event System.Action<PowerUpItem> collectedEvent;

	public PowerupType powerupType;

	public override void collect(GameObject _collector)
	{
		if (collectedEvent != null) {
			collectedEvent(this);
		}
		Lantalin.dispatchEvent(new BoolPEventObject(PEvent.ActivatePoweUp, true));		

		base.collect(_collector);
	}
}
