/// <summary>
/// Kinds of prop; DEFAULT is zero, so it is the value of any unassigned PropType.
/// </summary>
public enum PropType
{
    DEFAULT,
    RoomDoor,
    Computer,
    Monitor,
    Copier,
    Table,
    Chair,
    FireExtinguisher,
    Plant,
    Shelf,
    Locker,
    Sink,
    Chalkboard,
    Clock,
    TrashBin
}
