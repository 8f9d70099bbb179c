/// <summary>
/// Game modes; Normal is zero, so it is the default for an unassigned mode.
/// </summary>
public enum GameMode
{
	Normal,
	Endless,
	Pointless,
	PrinterJam,
	Car
}
