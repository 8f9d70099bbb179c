/*
 * Reports a sponsored audio item's conversion when it is killed: die only marks the conversion
 * complete, and the other overrides defer to the base class.
 */
using UnityEngine;

public abstract class AppingtonItemAudioKillable : AppingtonItemAudio
{
	//////////////////////////////////////
	// DESTRUCTOR  ///////////////////////
	//////////////////////////////////////
	protected override void OnDestroy()
	{
		base.OnDestroy();
	}
	
	
	
	
	
	//////////////////////////////////////
	// INTERNAL METHODS //////////////////
	//////////////////////////////////////
	protected override void onActivate()
	{
		base.onActivate();
	}
	
	
	
	public override void die()
	{
		markAsConversionComplete();
	}
}
