/*
 * What the fanfare after a round celebrates, as the int of the FanfareParameter event; the highest
 * one sent wins. ResultFeedbackModule picks its words by it.
 */
public enum FanfareParameter
{
	None,
	Bad,
	Close,
	Coins,
	LevelUp,
	HighScore
}
