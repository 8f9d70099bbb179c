// Stand-in for the Facebook sign-in and scores service, which is not rebuilt: on request it logs in one local player,
// and it keeps the scores sent to it (one a player, the last sent) for as long as the program runs and lists them back.
// The sign-in is kept on the device (a file in the save folder), as the SDK keeps its token.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

public static class FacebookSignIn
{
	public class Score
	{
		public string userId, userName;
		public long value;
	}

	public const string localUserId = "100001", localUserName = "Local Player";

	static readonly Dictionary<string, Score> scores = new Dictionary<string, Score>();

	static string sessionFile { get { return Path.Combine(UnityEngine.Application.persistentDataPath, "facebook-session.txt"); } }

	public static bool loggedIn { get { return File.Exists(sessionFile); } }
	public static string userId { get { return loggedIn ? localUserId : null; } }
	public static string userName { get { return loggedIn ? localUserName : null; } }

	public static void logIn(Action<bool> _done)
	{
		File.WriteAllText(sessionFile, localUserId);
		_done(true);
	}

	public static void logOut() { File.Delete(sessionFile); }

	public static void postScore(long _score, Action<bool> _done)
	{
		if (loggedIn)
			scores[localUserId] = new Score { userId = localUserId, userName = localUserName, value = _score };
		_done(loggedIn);
	}

	// The scores of the player and friends, highest first.
	public static void queryScores(Action<List<Score>> _done)
	{
		_done(loggedIn ? scores.Values.OrderByDescending(s => s.value).ToList() : new List<Score>());
	}

	public static string pictureUrl(string _userId) { return "https://graph.facebook.com/" + _userId + "/picture"; }
}
