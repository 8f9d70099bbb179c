/*
 * The base of the sponsored items. An item whose placement has a sponsored-audio campaign is
 * activated when it starts (the subclasses hook their trigger in onActivate) and reports its
 * conversion once; without a campaign it stays a plain item.
 */
using UnityEngine;

public abstract class AppingtonItemAudio : AbstractDeath
{
	protected string appingtonPlacementID;
	private bool activated;

	private void Start()
	{
		if( AppingtonAudio.hasCampaign( appingtonPlacementID ) )
		{
			activated = true;
			onActivate();
		}
	}

	protected virtual void OnDestroy() { }

	protected virtual void onActivate() { }

	protected void markAsConversionComplete()
	{
		if( !activated )
			return;
		activated = false;
		AppingtonAudio.reportConversion( appingtonPlacementID );
	}
}
