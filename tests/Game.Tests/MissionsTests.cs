// Missions: the set of three on the menu, progress in rounds, completion, the next set, kept across restarts; the
// trackers' save format; and the chalkboards in the rooms.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MissionsTests
{
	// Set 1: play a round with the nerf bat (which "weapondata" 4:1 selects), then two missions already done.
	const string lastMissionLeft = "1;4?1!0!4=1?5!5=6?2!2!0!0";

	[Fact]
	public void theMenuShowsTheThreeMissionsOfTheSet()
	{
		// RoundCount 1 makes the start stop at the menu; the next test leaves it out to go
		// straight into a round.
		Play.boot("RoundCount", "1", "weapondata", "4:1", "MissionData", lastMissionLeft);
		string shown = Play.run("wait 3", "click NGUI Root/MainMenuView/Missions", "show");
		// Mission0 still has one play left and no Completed label, while Mission1 is marked
		// completed.
		Assert.Contains("label NGUI Root/MissionsView/Mission0/Text: Play 1 missions with Nerf Bat.\n1 left.\n", shown);
		Assert.Contains("label NGUI Root/MissionsView/Mission1/Text: Break 5 Doors.\n", shown);
		Assert.Contains("label NGUI Root/MissionsView/Mission2/Text: Use 2 Boosts\n", shown);
		Assert.Contains("label NGUI Root/MissionsView/Mission1/Completed: COMPLETED", shown);
		Assert.DoesNotContain("Mission0/Completed", shown);
		Assert.Contains("label NGUI Root/MissionsView/Multiplier: COMPLETE THE SET FOR X2", shown);

		// Closing the screen brings back the menu's coin view and the speed boots shop button.
		string closed = Play.run("click NGUI Root/MissionsView/Close", "show");
		Assert.DoesNotContain("MissionsView", closed);
		Assert.Contains("label NGUI Root/CoinView/Coins: 0", closed);
		Assert.Contains("label NGUI Root/IAPSpeedBootsButton/Buy: BUY", closed);
	}

	[Fact]
	public void aRoundThatCompletesTheLastMissionRaisesTheMultiplierAndMovesToTheNextSetKeptAcrossARestart()
	{
		// Without RoundCount the start goes straight into a round, which with the nerf bat saved
		// counts toward the last mission.
		Play.boot("weapondata", "4:1", "MissionData", lastMissionLeft);
		Assert.Contains("label NGUI Root/InGameMessage/Label: PLAY 1 MISSIONS WITH NERF BAT.\n", Play.run("wait 2", "show"));
		Assert.Equal(2, RankScoreMultiplier.multiplier);

		// 64 s covers the countdown and the round. By then the menu is back, SetsCompleted is 1,
		// and the new set has no completions.
		string shown = Play.run("wait 64", "click NGUI Root/MainMenuView/Missions", "show");
		Assert.Contains(" SetsCompleted=1 ", shown);
		Assert.Contains("label NGUI Root/MissionsView/Set: MISSION SET 2\n", shown);
		Assert.DoesNotContain("/Completed: ", shown);
		// The three missions of the new set are all of different types.
		Assert.Equal(3, MissionModule.missions.Select(m => m.type).Distinct().Count());

		Play.restart();
		// missionsView keeps only the MissionsView lines, so the comparison across the restart
		// ignores the rest of the scene.
		Assert.Equal(missionsView(shown), missionsView(Play.run("wait 2", "click NGUI Root/MainMenuView/Missions", "show")));
		Assert.Equal(2, RankScoreMultiplier.multiplier);
	}

	static string[] missionsView(string shown)
	{
		// Splitting on "label " makes each piece start with a label's path, with its text
		// following.
		return shown.Split("label ").Where(l => l.StartsWith("NGUI Root/MissionsView/")).ToArray();
	}

	[Fact]
	public void aMissionGoesOnFromItsSavedCountAndAOnePlayMissionStartsOverEachRound()
	{
		Play.boot("weapondata", "4:1", "MissionData", "1;4?2!1!4=0?50!30!1=3?100!7");
		Assert.Contains("label NGUI Root/InGameMessage/Label: PLAY 2 MISSIONS WITH NERF BAT.\n", Play.run("wait 2", "show"));
		// After the start, the nerf bat tracker's count goes from 1 to 2, the second tracker's
		// saved 30 is back at 0, and the third stays as saved.
		Assert.Equal(new[] { "4?2!2!4", "0?50!0!1", "3?100!7" }, MissionModule.missions.Select(Mission.serializeState));
	}

	[Fact]
	public void theChalkboardsInTheRoomsShowALineOfTheirData()
	{
		Play.boot();
		// Only the chalkboard label lines of the output are kept, and each must match a line of
		// one of the two text files shipped with the tests.
		string[] shown = Play.run("wait 4", "show").Split('\n').Where(l => l.Contains("/ChalkLabel: ")).ToArray();
		string folder = Path.Combine(AppContext.BaseDirectory, "resources", "Chalkboard");
		string[] lines = File.ReadAllLines(Path.Combine(folder, "FunnyStrings.txt")).Concat(File.ReadAllLines(Path.Combine(folder, "Tips.txt"))).ToArray();
		Assert.NotEmpty(shown);
		// The label's content is everything after the first ": ".
		Assert.All(shown, l => Assert.Contains(l.Substring(l.IndexOf(": ") + 2), lines));
	}
}
