/*
 * Letter pickup that dispatches LetterCollected on collection. It dispatches OldLetterRemoved
 * whenever the object is destroyed, so collection fires both events.
 */
using UnityEngine;

public class CollectableLetter: CollectableItem
{
	public override void collect(GameObject _collector)
	{
		Lantalin.dispatchEvent(new PEventObject(PEvent.LetterCollected));
	
		base.collect(_collector);
		Destroy(gameObject);
	}

	void OnDestroy()
	{
		Lantalin.dispatchEvent(new PEventObject(PEvent.OldLetterRemoved));
	}
}
