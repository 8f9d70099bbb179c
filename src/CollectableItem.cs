/*
 * Base for pickups. collect raises the per-instance collectedEvent, and OnPrepareScene by default
 * destroys the object.
 */
using UnityEngine;

public class CollectableItem: MonoBehaviour
{
	public virtual void collect(GameObject _collector)
	{
		if (collectedEvent != null) {
			collectedEvent();
		}
	}

	protected virtual void OnPrepareScene()
	{
		Destroy(gameObject);
	}

	public event System.Action collectedEvent;
}
