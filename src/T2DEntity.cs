/// <summary>
/// Exposes one destroy call, which entities of this kind must implement.
/// </summary>
public interface T2DEntity
{
    void destroy();
}
