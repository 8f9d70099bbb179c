using UnityEngine;

public class CoinCollector : MonoBehaviour
{
	void OnTriggerEnter(Collider c)
	{
		CollectableItem co = c.GetComponent<CollectableItem>();
		if (co != null) {
			co.collect(gameObject);
		}
	}
}
