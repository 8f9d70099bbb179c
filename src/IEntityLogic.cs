/// <summary>
/// Behaviour attached to an FEntity: it holds the entity id and engine and receives touch events
/// along with the finger id.
/// </summary>
public interface IEntityLogic
{
    int entityId { get; set; }
    FEntityEngine entityEngine { get; set; }
    void handleTouch(TouchEventType eventType, bool touchStartedFromInside, int touchId);
}
