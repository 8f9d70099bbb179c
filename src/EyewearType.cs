/// <summary>
/// Eyewear kinds; None, not DEFAULT, is zero and so is the value of any unassigned eyewear.
/// </summary>
public enum EyewearType
{
	None,
	DEFAULT,
	Jock,
	Disco,
	Star,
	Dean
}
