/// <summary>
/// Chooses whether IResultLabel calls animate, which is their default, or take effect immediately.
/// </summary>
public enum ResultLabelDisplayOption
{
    Animate,
    Immediate
}
