/*
 * The door out of a room. Breaking it tells the listeners (coins, missions) and opens the way on.
 */
using System;

public class NextRoomDoor : AbstractDeath
{
	public static event Action<NextRoomDoor> doorBroken;

	public override void die()
	{
		if( doorBroken != null )
			doorBroken( this );
		base.die();
	}
}
