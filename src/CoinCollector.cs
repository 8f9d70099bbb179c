/*
 * Hands the entering collider's CollectableItem, if it has one, this object as collector.
 */
using UnityEngine;

public class CoinCollector : MonoBehaviour
{
	void OnTriggerEnter(Collider c)
	{
		CollectableItem item = c.GetComponent<CollectableItem>();
		if (item != null) {
			item.collect(gameObject);
		}
	}
}
