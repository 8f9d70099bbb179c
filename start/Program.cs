// The start: does the engine's part. It builds the scenes and assets the engine would load, runs the
// frames and turns the commands read from standard input into the taps and keys of a player.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		boot(args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("GAME_SAVE_DIR"));
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine()) != null)
			Console.Write(command(line));
	}

	// A new run from nothing: the save folder (where PlayerPrefs keeps its file), the scenes and assets, the first scene.
	public static void boot(string saveFolder)
	{
		Engine.reset();
		Application.persistentDataPath = Path.GetFullPath(string.IsNullOrEmpty(saveFolder) ? "save" : saveFolder);
		Scenes.register();
		Engine.openFirstLevel();
	}

	// Runs one command line; returns what it prints.
	public static string command(string line)
	{
		string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return "";
		try
		{
			switch (w[0])
			{
				case "wait":
					Engine.run(float.Parse(w[1], System.Globalization.CultureInfo.InvariantCulture));
					return "";
				case "click":
					return Controls.click(string.Join(" ", w.Skip(1)));
				case "tap":
					Controls.tap(num(w[1]), num(w[2]));
					return "";
				case "drag":
					Controls.drag(num(w[1]), num(w[2]), num(w[3]), num(w[4]), num(w[5]));
					return "";
				case "key":
					Input.feedKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true));
					Engine.frame();
					return "";
				case "show":
					return Controls.show();
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
		{
			return "bad arguments: " + line + "\n";
		}
		return "not a command: " + line + "\n";
	}

	static float num(string s) { return float.Parse(s, System.Globalization.CultureInfo.InvariantCulture); }
}
