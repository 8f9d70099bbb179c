/// <summary>
/// Toggle states, with Uninitialized set to -1 so that Unchecked is zero and Checked is one.
/// </summary>
public enum ToggleState
{
    Uninitialized = -1,
    Unchecked,
    Checked
}
