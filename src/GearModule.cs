/*
 * A module whose event handler ignores every event it receives.
 */
using UnityEngine;

public class GearModule : AbstractModule
{
	public override void handleEvent (PEventObject thisEvent) {
	}


}
