/*
 * Facebook callback types: a handler for typed results, a handler for Unity visibility, and an
 * init handler.
 */
namespace Facebook.Unity
{
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public delegate void HideUnityDelegate(bool isUnityShown);

    public delegate void InitDelegate();
}
