public class BaseProp : AbstractDeath
{
    public delegate void PropDestroyedClassDispatcher(BaseProp prop);

    public static event PropDestroyedClassDispatcher PropDestroyed;

    public override void die()
    {
        OnPropDying();
    }

    private void OnPropDying()
    {
        if (PropDestroyed != null)
        {
            PropDestroyed(this);
        }
    }
}
