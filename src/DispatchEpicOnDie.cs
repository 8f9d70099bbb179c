/// <summary>
/// Its die only dispatches an EpicEffect event.
/// </summary>
public class DispatchEpicOnDie : AbstractDeath
{
	public override void die()
	{
		Lantalin.dispatchEvent( new PEventObject( PEvent.EpicEffect ) );
	}
}
