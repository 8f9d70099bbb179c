/*
 * Reports a sponsored audio item's conversion once, when the CollectableItem on the same object is
 * collected. Activation subscribes to the collected event, and collecting unsubscribes before
 * reporting. Destruction drops any subscription that remains.
 */
using UnityEngine;

public abstract class AppingtonItemAudioCollectable : AppingtonItemAudio
{
	//////////////////////////////////////
	// INSTANCE VARS /////////////////////
	//////////////////////////////////////
	protected CollectableItem myItem;
	
	
	
	
	
	//////////////////////////////////////
	// DESTRUCTOR  ///////////////////////
	//////////////////////////////////////
	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (myItem != null)		myItem.collectedEvent -= onCollect;
		myItem = null;
	}
	
	
	//////////////////////////////////////
	// INTERNAL METHODS //////////////////
	//////////////////////////////////////
	protected override void onActivate()
	{
		base.onActivate();
		
		myItem = gameObject.GetComponent(typeof(CollectableItem)) as CollectableItem;
		// Requires a CollectableItem on the same object, since myItem is used without a null
		// check.
		myItem.collectedEvent += onCollect;
	}
	
	protected virtual void onCollect()
	{
		myItem.collectedEvent -= onCollect;
		markAsConversionComplete();
	}
}
