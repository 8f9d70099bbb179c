/// <summary>
/// Exposes one destroy call, which entities of this kind must implement.
/// </summary>
public interface T3DEntity
{
    void destroy();
}
