/// <summary>
/// Font colour choices: silver, gold or epic.
/// </summary>
public enum FontColor
{
	Silver,
	Gold,
	Epic
}
