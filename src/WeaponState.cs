/// <summary>
/// Weapon availability states; DEFAULT is zero, so it is the value of any unassigned state.
/// </summary>
public enum WeaponState
{
    DEFAULT,
    Locked,
    Purchaseable,
    Available,
    Selected
}
