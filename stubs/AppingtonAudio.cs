// Stand-in for the sponsored-audio item service: it has no campaign for any placement, so no sponsored item activates.
public static class AppingtonAudio
{
	public static bool hasCampaign(string _placementId) { return false; }
	public static void reportConversion(string _placementId) { }
}
