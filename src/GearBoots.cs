/// <summary>
/// Five boot gear values, numbered zero to four in the order they are declared.
/// </summary>
public enum GearBoots
{
    eka,
    toka,
    kolmas,
    neljas,
    viides
}
