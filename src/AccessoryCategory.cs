/// <summary>
/// Accessory categories, where None is zero and so is the value of any unassigned category.
/// </summary>
public enum AccessoryCategory
{
    None,
    Hat,
    Glasses
}
