/*
 * What the game has fetched from its online database: the Twitter messages for the chalkboards. No
 * database is reached in this build, so nothing is loaded and the Twitter chalkboards remove themselves.
 */
public static class DatabaseCalls
{
	public static bool twitterMessagesLoaded;
	public static string[] twitterMessages = new string[ 0 ];
}
