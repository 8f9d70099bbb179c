// The round: countdown, timer, score on the HUD, pause, time up, the fanfare and the personal best on the menu.
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTests
{
	static void startRound(params string[] saved)
	{
		// RoundCount 1 comes first so the start stops at the menu, and the test's own pairs follow
		// it.
		Play.boot(new[] { "RoundCount", "1" }.Concat(saved).ToArray());
		Play.run("wait 3");
		// The round is entered by setting the state directly, skipping the menu buttons.
		Lantalin.instance.changeStateTo(LantalinState.Game);
	}

	static void addScore(int score)
	{
		// The score event is dispatched straight to the game, so the score changes without any
		// play.
		Lantalin.dispatchEvent(new ScorePEventObject(PEvent.AddScore, score, ScoreType.Normal, false, 0f, false));
	}

	static string[] texts()
	{
		// Every T2DString's text at this moment, used to find HUD numbers and multipliers.
		return Object.FindObjectsOfType<T2DString>().Select(s => s.getText()).ToArray();
	}

	static int rounds { get { return SaveManager.loadValueInt("RoundCount"); } }

	[Fact]
	public void aRoundCountsDownRollsItsScorePausesEndsWithTheFanfareAndShowsTheNewBest()
	{
		Play.boot("RoundCount", "1");
		Play.run("wait 3", "click NGUI Root/MainMenuView/Play", "wait 1", "click NGUI Root/MenuForwardButton");
		Assert.Equal(LantalinState.Game, Play.state);
		// During the countdown the pause button is not shown yet and the score reads 0; 3 s later
		// the button is there.
		Assert.DoesNotContain("PauseMenu/Pause/Label", Play.run("wait 2", "show"));
		Assert.Contains("0", texts());
		Assert.Contains("PauseMenu/Pause/Label: PAUSE", Play.run("wait 3", "show"));
		addScore(500);
		Play.run("wait 2");
		Assert.Contains("500", texts());

		// After 100 s of pause the round is not over: timeScale is 0 and RoundCount is still 1.
		Play.run("click NGUI Root/PauseMenu/Pause", "wait 100");
		Assert.True(GameModule.isGamePaused());
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(1, rounds);
		Assert.Contains("PAUSED", Play.run("show"));
		Play.run("click NGUI Root/PauseMenu/Paused/Resume");
		Assert.Equal(1f, Time.timeScale);

		// 55 s after the resume the round is still on. 4 s later it has ended, the count is 2, and
		// 500 is both the last and the best score.
		Play.run("wait 55");
		Assert.Equal(LantalinState.Game, Play.state);
		Play.run("wait 4");
		Assert.Equal(LantalinState.Menu, Play.state);
		Assert.Equal(2, rounds);
		Assert.Equal(500, SaveManager.loadValueLong("LastScore"));
		Assert.Equal(500, SaveManager.loadValueLong("HighScore"));

		// The post-it appears only for a new best; the next test, with a higher saved best, finds
		// none.
		string menu = Play.run("wait 5.5", "show");
		Assert.Contains("label NGUI Root/ResultDoubleLabel/Score: 500", menu);
		Assert.Contains("label NGUI Root/MainMenuView/PersonalBest: BEST: 500", menu);
		Assert.NotNull(GameObject.Find("PostIt(Clone)"));
	}

	[Fact]
	public void theTimerAddsTheExtraTimeBoostAndStandsStillWhileItSleeps()
	{
		// With the extra time boost the round still runs at 64 s and has ended by 69 s.
		startRound("addTime", "1");
		Play.run("wait 64");
		Assert.Equal(1, rounds);
		Play.run("wait 5");
		Assert.Equal(2, rounds);

		Lantalin.instance.changeStateTo(LantalinState.Game);
		Play.run("wait 10");
		// While the timer sleeps, 100 s pass without the round ending; after the end event, 54 s
		// more finish it.
		Lantalin.dispatchEvent(new PEventObject(PEvent.TimerSleepStarted));
		Play.run("wait 100");
		Assert.Equal(2, rounds);
		Lantalin.dispatchEvent(new PEventObject(PEvent.TimerSleepEnded));
		Play.run("wait 54");
		Assert.Equal(3, rounds);
	}

	[Fact]
	public void aScoreBelowTheBestIsKeptAsLastScoreOnly()
	{
		startRound("HighScore", "1000");
		Play.run("wait 5");
		addScore(500);
		Play.run("wait 70");
		Assert.Equal(500, SaveManager.loadValueLong("LastScore"));
		Assert.Equal(1000, SaveManager.loadValueLong("HighScore"));
		Assert.Contains("PersonalBest: BEST: 1000", Play.run("show"));
		Assert.Null(GameObject.Find("PostIt(Clone)"));
	}

	[Fact]
	public void aSmashScoresTimesTheRankTheBoostAndTheFrenzyOnceTheCountdownIsOver()
	{
		Play.boot("RoundCount", "1", "SetsCompleted", "1", "scoreMultiplier", "1");
		Play.run("wait 3", "click NGUI Root/MainMenuView/Play", "wait 1", "click NGUI Root/MenuForwardButton");
		int props = Object.FindObjectsOfType<BaseProp>().Length;
		// The tap during the countdown breaks nothing, so the prop count stays the same.
		Play.run("tap 700 320", "wait 4");
		Assert.Equal(props, Object.FindObjectsOfType<BaseProp>().Length);
		// The saved SetsCompleted and scoreMultiplier give X3 on a smash, and the forced frenzy
		// doubles that to X6.
		Assert.Contains("X3", texts());
		Frenzy.ForceFrenzyEnter();
		Play.run("tap 700 320", "wait 2");
		Assert.Contains("X6", texts());
		Assert.Equal(60, ScoreModule.getCurrentScore());
	}

	[Fact]
	public void theRankMultiplierShowsAtTheCountdownAndOneAndAHalfShowsAsIs()
	{
		startRound();
		Play.run("wait 5");
		Assert.Contains("X1", texts());
		// A fractional multiplier shows with its decimal, as X1.5, and a whole one without it, as
		// X1.
		Lantalin.dispatchEvent(new FloatPEventObject(PEvent.ScoreMultiplierChange, 1.5f));
		Play.run("wait 1");
		Assert.Contains("X1.5", texts());
	}

	[Fact]
	public void notificationsGoOnAfterAResetCutOneShort()
	{
		Play.boot("RoundCount", "1");
		Play.run("wait 3");
		Lantalin.dispatchEvent(new CallbackMessagePEventObject(PEvent.SendNotification, "FIRST"));
		Play.run("wait 0.5");
		Assert.Contains("FIRST", texts());
		// The reset cuts FIRST short, and SECOND, sent right after, must still show.
		Lantalin.dispatchEvent(new PEventObject(PEvent.ResetApplication));
		Lantalin.dispatchEvent(new CallbackMessagePEventObject(PEvent.SendNotification, "SECOND"));
		Play.run("wait 1");
		Assert.Contains("SECOND", texts());
	}

	/// <summary>
	/// Counts the font engine's live sprites, so effect texts still on screen are part of the
	/// number.
	/// </summary>
	static int sprites { get { return T2D.fontEngine.m_spriteEngine.m_sprites.Count(s => s.alive); } }

	[Fact]
	public void anEffectTextShownAtAPauseGoesAfterTheResume()
	{
		startRound();
		Play.run("wait 35");
		int shown = sprites;
		Lantalin.dispatchEvent(new EffectTextPEventObject(PEvent.EffectText, "HELLO", FontColor.Gold));
		// The text is shown 0.2 s before the pause. After the resume and 3 s more, the sprite
		// count is back where it was.
		Play.run("wait 0.2", "click NGUI Root/PauseMenu/Pause", "wait 1", "click NGUI Root/PauseMenu/Paused/Resume", "wait 3");
		Assert.Equal(shown, sprites);
	}

	[Fact]
	public void aTweenOfEveryStyleEndsAtItsEndValueAndABounceStaysInItsRange()
	{
		// Each style tweens from zero to one over 1 s in steps of 0.05, so 20 updates should
		// finish it, and 30 is the cap.
		foreach (TweenStyle style in System.Enum.GetValues(typeof(TweenStyle)))
		{
			Tweener tweener = new Tweener(1);
			tweener.setTweenerTimestep(0.05f);
			int id = tweener.addTween(style, Vector3.zero, Vector3.one, 1f, 0f);
			for (int i = 0; i < 30 && tweener.m_tweensAlive > 0; i++)
			{
				tweener.update();
				if (style == TweenStyle.out_bounce)
					Assert.InRange(tweener.getTweenValue(id).y, 0f, 1.001f);
			}
			Assert.Equal(0, tweener.m_tweensAlive);
			Assert.True((tweener.getTweenValue(id) - Vector3.one).magnitude < 0.001f, style.ToString());
		}
	}

	[Fact]
	public void aSecondBorderFlashStillPulses()
	{
		Play.boot("RoundCount", "1");
		Play.run("wait 3");
		ScreenBorderFlasher.flashColor(Color.magenta);
		Play.run("wait 1");
		ScreenBorderFlasher.flashColor(Color.magenta);
		Play.run("wait 0.5");
		// A second flash, one second after the first, must still leave a TweenColor on the
		// flasher.
		Assert.True(GameObject.Find("NGUI Root/ScreenBorderFlasher").GetComponent<TweenColor>() != null);
	}
}
