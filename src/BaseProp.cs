/// <summary>
/// A destructible prop whose die spawns optional debris, dispatches a score event, then raises the
/// static PropDestroyed event with this prop as its argument.
/// </summary>
public class BaseProp : AbstractDeath
{
    public delegate void PropDestroyedClassDispatcher(BaseProp prop);

    public static event PropDestroyedClassDispatcher PropDestroyed;

    public float health = 1f;
    public int score = 10;
    public UnityEngine.GameObject debris;

    public override void die()
    {
        OnPropDying();
    }

    private void OnPropDying()
    {
        if (debris != null)
        {
            PropBreakPool.getObject(debris, transform.position, transform.rotation);
        }

        // The score is scaled and then truncated to an int, so a score of 10 with a multiplier of
        // 1.25 gives 12.
        Lantalin.dispatchEvent(new ScorePEventObject(PEvent.AddScore, (int)(score * GameModule.getScoreMultiplier()), ScoreType.Normal, Frenzy.isInFrenzy(), 0f, false));

        if (PropDestroyed != null)
        {
            PropDestroyed(this);
        }
    }
}
