// The daily part: the daily reward on return, the daily word (letters in rooms, streak reward, its screen), Facebook's
// login bonus, friends' list and reset on logout, and the record button of the replay hooks.
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class DailyTests
{
	/// <summary>
	/// Day keys are saved as the tick count of local midnight, written as text; daysAgo moves that
	/// midnight back by whole days.
	/// </summary>
	static string today { get { return DateTime.Today.Ticks.ToString(); } }
	static string daysAgo(int _days) { return DateTime.Today.AddDays(-_days).Ticks.ToString(); }
	static long coins { get { return SaveManager.loadValueLong("Coins"); } }

	static string notification()
	{
		// The texts of every T2DString are joined with "|", so one Contains call finds a
		// notification whichever object shows it.
		return string.Join("|", UnityEngine.Object.FindObjectsOfType<T2DString>().Select(s => s.getText()));
	}

	[Fact]
	public void aReturnAfterTheNextRewardTimePaysTheDailyRewardOnceThatDay()
	{
		// NextRewardTime is already past, so the reward is due. LastRewardTime yesterday keeps the
		// run going, so DaysInARow goes from 3 to 4.
		Play.boot("RoundCount", "1", "NextRewardTime", "2026-01-01 00:00:00Z", "LastRewardTime", DateTime.Now.AddDays(-1).ToString("u", CultureInfo.InvariantCulture), "DaysInARow", "3");
		Play.run("wait 4");
		Assert.Equal(LantalinState.Menu, Play.state);
		long paid = coins;
		// 1500 is accepted only on a Friday, with its own title; on any other day the amount paid
		// must be one of DAILY_REWARD_AMOUNTS.
		Assert.True(paid == 1500 ? DateTime.Now.DayOfWeek == DayOfWeek.Friday : DailyRewardModule.DAILY_REWARD_AMOUNTS.Contains((int)paid));
		Assert.Contains(paid == 1500 ? "Friday Party!\n$1500" : "Daily Reward\n$" + paid, notification());
		// The next reward time becomes tomorrow's local midnight, in the "u" format.
		Assert.Equal(DateTime.Today.AddDays(1).ToString("u", CultureInfo.InvariantCulture), SaveManager.loadValueString("NextRewardTime", false));
		Assert.Equal(4, SaveManager.loadValueInt("DaysInARow"));

		Play.restart();
		Play.run("wait 4");
		// A restart on the same day finds NextRewardTime still ahead, so the coins stay at the
		// amount paid.
		Assert.Equal(paid, coins);
	}

	[Fact]
	public void aStartWithNoRewardTimeOnlySetsItAndAMissedDayStartsTheDaysInARowAgain()
	{
		// With no NextRewardTime saved, the start pays nothing and only sets that time to
		// tomorrow.
		Play.boot("RoundCount", "1");
		Play.run("wait 4");
		Assert.Equal(0, coins);
		Assert.Equal(DateTime.Today.AddDays(1).ToString("u", CultureInfo.InvariantCulture), SaveManager.loadValueString("NextRewardTime", false));

		// A LastRewardTime equal to the long-past reward time counts as a missed day, so the run
		// of 5 starts over at 1.
		Play.boot("RoundCount", "1", "NextRewardTime", "2026-01-01 00:00:00Z", "LastRewardTime", "2026-01-01 00:00:00Z", "DaysInARow", "5");
		Play.run("wait 4");
		Assert.Equal(1, SaveManager.loadValueInt("DaysInARow"));
	}

	static string dialogButton(string _name)
	{
		// The button is found under wherever the live ValvorioDialogUI sits, so the path doesn't
		// depend on the dialog object's name.
		return Controls.path(UnityEngine.Object.FindObjectOfType<ValvorioDialogUI>().transform) + "/" + _name;
	}

	[Fact]
	public void aFacebookLoginPaysTheBonusOnceAndALogoutMayResetTheLocalHighScore()
	{
		Play.boot("RoundCount", "1", "HighScore", "4200");
		// The starting save has no coins, so the whole balance is the login bonus.
		Play.run("wait 3", "click NGUI Root/HighScoreList/ButtonAndInfo/Login", "wait 3");
		Assert.Equal(FacebookRewardModule.rewardAmount, coins);

		Play.run("click NGUI Root/HighScoreList/ButtonAndInfo/Logout", "wait 1");
		Assert.False(ValvorioFb.isLoggedIn());
		// Choosing Negative on the logout dialog keeps the saved high score of 4200.
		Play.run("click " + dialogButton("Negative"), "wait 1");
		Assert.Equal(4200, SaveManager.loadValueLong("HighScore"));

		Play.run("click NGUI Root/HighScoreList/ButtonAndInfo/Login", "wait 3", "click NGUI Root/HighScoreList/ButtonAndInfo/Logout", "wait 1");
		// The second login pays no second bonus, and this time Positive resets the high score to
		// 0.
		Play.run("click " + dialogButton("Positive"), "wait 1");
		Assert.Equal(0, SaveManager.loadValueLong("HighScore"));
		Assert.Equal(FacebookRewardModule.rewardAmount, coins);
	}

	[Fact]
	public void theHighScoreIsSentAfterARoundAndShowsInTheFriendsListWithThePlayersName()
	{
		Play.boot("RoundCount", "1", "HighScore", "4200");
		Play.run("wait 3", "click NGUI Root/HighScoreList/ButtonAndInfo/Login", "wait 3", "click NGUI Root/MainMenuView/Play", "wait 1", "click NGUI Root/MenuForwardButton", "wait 3");
		// The test polls one second at a time, for up to 90 s, until the round has ended and the
		// menu is back.
		for (int i = 0; i < 90 && Play.state != LantalinState.Menu; i++)
			Play.run("wait 1");
		string shown = Play.run("wait 1", "show");
		// Position0 holds the logged-in player's entry, with the saved 4200 under the name LOCAL
		// P.
		Assert.Contains("HighScoreList/HighScoreRoot/Position0/HighScoreListObject(Clone)/Name: LOCAL P", shown);
		Assert.Contains("HighScoreList/HighScoreRoot/Position0/HighScoreListObject(Clone)/Score: 4200", shown);
	}

	[Fact]
	public void theRecordButtonShowsOnTheScreensBeforeARoundAndHidesInTheRound()
	{
		Play.boot("RoundCount", "1");
		Play.run("wait 3");
		// On the main menu the button is absent; it appears on the screen that follows Play.
		Assert.Null(GameObject.Find("NGUI Root/RecordingToggleButton"));
		Play.run("click NGUI Root/MainMenuView/Play", "wait 1");
		bool recording = ValvorioKamcord.isRecordingEnabled();
		// The click prints nothing and flips the recording setting, whichever way it stood before.
		Assert.Equal("", Play.run("click NGUI Root/RecordingToggleButton"));
		Assert.NotEqual(recording, ValvorioKamcord.isRecordingEnabled());
		Play.run("click NGUI Root/MenuForwardButton", "wait 3");
		Assert.Equal(LantalinState.Game, Play.state);
		Assert.Null(GameObject.Find("NGUI Root/RecordingToggleButton"));
	}

	[Fact]
	public void theWordsLettersAppearInRoomsAndTheLastPaysTheStreakRewardShownOnTheChalkboardAndTheDailyWordScreen()
	{
		// With word AB, one letter collected and today's date, only the last letter is left.
		// dc_cumulative 2 is the streak before this word is done.
		Play.boot("RoundCount", "1", "dc_rand", "5", "dc_word", "AB", "daily_collected", "1", "daily_date", today, "dc_cumulative", "2");
		Play.run("wait 3", "click NGUI Root/MainMenuView/Play", "wait 1", "click NGUI Root/MenuForwardButton", "wait 4");
		PlayerCharacter player = UnityEngine.Object.FindObjectOfType<PlayerCharacter>();
		CollectableLetter letter = null;
		// Each pass puts the player 5 units past the latest room's position and waits, up to five
		// times, until a CollectableLetter exists.
		for (int i = 0; i < 5 && (letter = UnityEngine.Object.FindObjectOfType<CollectableLetter>()) == null; i++)
		{
			player.transform.position = Room.getLatestRoom().transform.position + new Vector3(5, 0, 0);
			Play.run("wait 0.5");
		}
		// A is already collected, so the letter offered is B.
		Assert.Equal(LetterDictionary.get("B"), letter.GetComponentInChildren<Letter>().MyLetter);
		long before = coins;
		player.transform.position = letter.transform.position;
		// Completing the word on a streak of 2 pays 300 and raises dc_cumulative to 3.
		Assert.Contains("ChalkboardMessage/Reward: 300 COINS", Play.run("wait 4", "show"));
		Assert.Equal(before + 300, coins);
		Assert.Equal(3, SaveManager.loadValueInt("dc_cumulative"));

		Play.restart();
		string shown = Play.run("wait 3", "click NGUI Root/MainMenuView/DailyWord", "show");
		Assert.Contains("DailyChallenge_NGUI/CollectedLetters: NEXT CHALLENGE IN", shown);
		// Across these tests the price follows the streak: 300 for a kept streak of 2, 400 once it
		// is 3, and 100 after it starts over.
		Assert.Contains("DailyChallenge_NGUI/Price: 400 COINS", shown);
		// Hours and minutes may be missing from the label, and each unit may be singular or
		// plural; part counts a missing group as 0.
		Match left = Regex.Match(shown, "DailyChallenge_NGUI/TimeLeft: (?:(\\d+) HOURS? )?(?:(\\d+) MINUTES? )?(\\d+) SECONDS?\n");
		Func<int, int> part = i => left.Groups[i].Success ? int.Parse(left.Groups[i].Value) : 0;
		// The label was written at its last tick of game time, a moment of real time before now.
		double untilMidnight = (DateTime.Today.AddDays(1) - DateTime.Now).TotalSeconds;
		Assert.InRange(part(1) * 3600 + part(2) * 60 + part(3), untilMidnight - 5, untilMidnight + 5);
		// A second click on the same menu button closes the screen.
		Play.run("click NGUI Root/MainMenuView/DailyWord");
		Assert.False(DailyChallenge_NGUI.isShown);
	}

	// A word of an earlier day gives way to a new one at the start; the streak holds only if that word was completed yesterday.
	[Fact]
	public void aNewDayBringsANewWordAndKeepsTheStreakOnlyAfterAWordCompletedTheDayBefore()
	{
		// Of the three cases, only a word completed yesterday (2) keeps the streak at 300. An
		// unfinished word yesterday, or a finished one three days back, drops the price to 100.
		foreach (var day in new[] { new { ago = 1, collected = "2", price = "300 COINS" }, new { ago = 1, collected = "1", price = "100 COINS" }, new { ago = 3, collected = "2", price = "100 COINS" } })
		{
			Play.boot("RoundCount", "1", "dc_rand", "5", "dc_word", "AB", "daily_collected", day.collected, "daily_date", daysAgo(day.ago), "dc_cumulative", "2");
			string shown = Play.run("wait 3", "click NGUI Root/MainMenuView/DailyWord", "wait 1", "show", "click NGUI Root/DailyChallenge_NGUI/Close");
			Assert.Contains("DailyChallenge_NGUI/Price: " + day.price, shown);
			// The new word is shown whole inside a colour tag, as none of its letters is collected
			// yet.
			Assert.Contains("DailyChallenge_NGUI/CollectedLetters: [808080]" + SaveManager.loadValueString("dc_word", false) + "[-]", shown);
			Assert.NotEqual("AB", SaveManager.loadValueString("dc_word", false));
			// Once the new word is chosen, daily_date moves to today's midnight ticks.
			Assert.Equal(today, SaveManager.loadValueString("daily_date", false));
		}
	}
}
