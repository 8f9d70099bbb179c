/// <summary>
/// Styles for effect text: either the default style or a bounce.
/// </summary>
public enum EffectTextStyle
{
	Default,
	Bounce
}
