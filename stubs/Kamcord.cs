// Stand-in for Kamcord, the gameplay video recording service, which is not rebuilt: it keeps whether recording is on and
// whether its replay view was asked for; nothing is recorded or shown.
public static class Kamcord
{
	public static bool recordingEnabled { get; private set; }
	public static int viewsShown { get; private set; }

	public static void SetEnabled(bool _enabled) { recordingEnabled = _enabled; }
	public static void ShowView() { viewsShown++; }
}
