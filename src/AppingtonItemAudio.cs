using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class AppingtonItemAudio : AbstractDeath
{
	protected string appingtonPlacementID;
	protected virtual void OnDestroy() { }
	protected virtual void onActivate() { }
	protected void markAsConversionComplete() { }
}
