/*
 * While quitting is enabled (on the menu), the back button leads to the quit confirmation screen.
 * Views that take the back button for themselves disable it while they are shown.
 */
public static class QuitConfirmation
{
	private static bool quitEnabled;

	public static bool isQuitEnabled()
	{
		return quitEnabled;
	}

	public static void disableQuittingWithBackButton()
	{
		quitEnabled = false;
		BackStack.onPressEvent -= onBackButton;
	}

	public static void enableQuittingWithBackButton()
	{
		quitEnabled = true;
		BackStack.onPressEvent -= onBackButton;
		BackStack.onPressEvent += onBackButton;
	}

	private static void onBackButton()
	{
		Lantalin.instance.changeStateTo( LantalinState.QuitConfirmation );
	}
}
