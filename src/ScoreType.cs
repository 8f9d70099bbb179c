/// <summary>
/// Score kinds: a normal score, then mega and epic versions of chains and combos.
/// </summary>
public enum ScoreType
{
	Normal,
	MegaChain,
	MegaCombo,
	EpicChain,
	EpicCombo
	
}
