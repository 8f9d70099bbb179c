/*
 * Action types for requests: send, ask for, or turn.
 */
namespace Facebook.Unity
{
    public enum OGActionType
    {
        SEND,
        ASKFOR,
        TURN,
    }
}
