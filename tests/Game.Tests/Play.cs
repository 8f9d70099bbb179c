// Runs the game as the start does, in a fresh save folder, so that each test begins from nothing.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	static string folder;

	// Boots with the given saved values already in the save file.
	public static void boot(params string[] savedKeyValues)
	{
		folder = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		string lines = "";
		for (int i = 0; i + 1 < savedKeyValues.Length; i += 2)
			lines += savedKeyValues[i] + "\t" + savedKeyValues[i + 1] + "\n";
		File.WriteAllText(Path.Combine(folder, "playerprefs.txt"), lines);
		Program.boot(folder);
	}

	// Starts the game again on the same save folder, as a player who closed and opened it.
	public static void restart()
	{
		Program.boot(folder);
	}

	// Runs the commands (one a line) and returns what they print.
	public static string run(params string[] commands)
	{
		string output = "";
		foreach (string line in commands)
			output += Program.command(line);
		return output;
	}

	public static LantalinState state { get { return Lantalin.instance.state; } }
}
