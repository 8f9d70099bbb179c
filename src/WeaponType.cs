/// <summary>
/// Weapon kinds; Guitar starts at 2, so the value 1 is unused and Lightning ends at 11.
/// </summary>
public enum WeaponType
{
    DEFAULT,
    Guitar = 2,
    WoodenRuler,
    NerfBat,
    Broom,
    HockeyStick,
    FireAxe,
    Bat,
    Katana,
    Pen,
    Lightning
}
