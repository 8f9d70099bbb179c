/// <summary>
/// Five weapon gear values, numbered zero to four in the order they are declared.
/// </summary>
public enum GearWeapon
{
    eka,
    toka,
    kolmas,
    neljas,
    viides
}
