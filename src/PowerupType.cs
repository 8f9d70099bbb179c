/// <summary>
/// Identifies each power-up kind, with values numbered from zero in the order they are declared.
/// </summary>
public enum PowerupType
{
    Size,
    Disco,
    Speed,
    Freeze,
    Magnet,
    ExtraTime
}
