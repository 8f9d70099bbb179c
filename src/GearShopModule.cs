using UnityEngine;

public class GearShopModule : AbstractModule
{
	// How much bigger the 3D shop items stand on the 2D layer than on a reference screen.
	public static float relativeScaleFactorTM = 1f;

	public override void handleEvent (PEventObject thisEvent) {
	}


}
