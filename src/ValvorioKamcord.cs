/*
 * The game's side of the video recording service: switches recording on or off and opens the
 * service's replay view.
 */
public static class ValvorioKamcord
{
	public static void setRecordingEnabled( bool _enabled )
	{
		Kamcord.SetEnabled( _enabled );
	}

	public static bool isRecordingEnabled()
	{
		return Kamcord.recordingEnabled;
	}

	public static void showReplay()
	{
		Kamcord.ShowView();
	}
}
