/// <summary>
/// Character outfits; DEFAULT is zero, so it is the value of any unassigned outfit.
/// </summary>
public enum CharacterOutfit
{
	DEFAULT,
	Nerd,
	Jock,
	Punk,
	Teacher,
	Disco,
	Zeus
}
