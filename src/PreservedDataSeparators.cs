/// <summary>
/// Single-character delimiters used to split preserved data strings, with one distinct character
/// for each kind of field.
/// </summary>
public static class PreservedDataSeparators
{
    public const char PreviewLabs = ':';
    public const char MissionSetExtraData = ';';
    public const char MissionSetBetweenMissionData = '=';
    public const char Mission = '?';
    public const char MissionTracker = '!';
}
