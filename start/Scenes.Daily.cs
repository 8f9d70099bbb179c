// The daily part of the main scene: the daily reward and daily word modules with the word list and the letter prefab,
// the daily word screen and the in-round chalkboard message, Facebook's friends' list, the screenshot, leaderboards and
// replay hooks.
using System.IO;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Adds six modules to the Lantalin object and registers builders for the word list and the
	/// letter prefab. It then builds the daily word view, the chalkboard message, the high score
	/// list and the recording, replay, screenshot and leaderboards buttons.
	/// </summary>
	static partial void buildDaily(GameObject lantalin, GameObject ngui)
	{
		lantalin.AddComponent<DailyRewardModule>();
		lantalin.AddComponent<DailyChallengeModule>();
		lantalin.AddComponent<SocialHiScoreModule>();
		lantalin.AddComponent<FacebookRewardModule>();
		lantalin.AddComponent<ScreenshotModule>();
		lantalin.AddComponent<ReplayModule>();

		Engine.registerResource("DailyChallenges/DailyChallengeStringData", buildWordList);
		Engine.registerResource("3DLetter_prefab", buildLetter);

		buildDailyWordView(ngui);
		buildChalkboardMessage(ngui);
		buildHighScoreList(ngui);
		Wire.child(ngui, "RecordingToggleButton").AddComponent<RecordingToggleButton>();
		Wire.child(ngui, "ReplayVideoButton").AddComponent<ReplayVideoButton>();
		// Each pair is a child name and the PEvent its button dispatches when pressed. Adding a
		// hook here needs no other change.
		foreach (var hook in new[] { ("ScreenshotButton", PEvent.ScreenShotTrigger), ("LeaderboardsButton", PEvent.LeaderboardsButtonPress) })
		{
			// Wire.set hands back the button it was given, so its gameObject can take the UIButton
			// that calls UI_OnPress.
			ValvorioPEventButton button = Wire.set(Wire.add<ValvorioPEventButton>(ngui, hook.Item1), "dispatchWhenPressed", hook.Item2);
			button.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(button, "UI_OnPress"));
		}
	}

	// The word list prefab, its words read from the data file shipped with the code.
	static Object buildWordList()
	{
		// The path is relative to the application's base directory. If the file or folder is
		// missing, File.ReadAllLines throws and the word list cannot be built.
		string file = Path.Combine(System.AppContext.BaseDirectory, "resources", "DailyChallenges", "DailyChallengeStringData.txt");
		// Each line is trimmed before it is tested. "  apple " becomes "apple", while a line of
		// spaces and "  # note" are both dropped.
		string[] words = File.ReadAllLines(file).Select(l => l.Trim()).Where(l => l != "" && !l.StartsWith("#")).ToArray();
		GameObject g = new GameObject("DailyChallengeStringData");
		Wire.set(g.AddComponent<DailyChallengeStringContainer>(), "challenges", words);
		return g;
	}

	// A letter to collect in a room: its mesh is picked from one mesh a letter, the rays behind it turn.
	static Object buildLetter()
	{
		GameObject root = new GameObject("3DLetter_prefab");
		SphereCollider trigger = root.AddComponent<SphereCollider>();
		trigger.isTrigger = true;
		trigger.radius = 2f;
		root.AddComponent<CollectableLetter>();
		root.AddComponent<DestroyOnNewChallengeEvent>();
		GameObject letterObject = Wire.child(root, "Letter");
		letterObject.transform.localScale = Letter.LETTER__LOCAL_SCALE;
		Letter letter = letterObject.AddComponent<Letter>();
		// Builds 26 empty meshes named "A" to "Z", so index i stands for the letter 'A' + i; index
		// 2, for example, is named "C".
		Wire.set(letter, "int_mesh", Enumerable.Range(0, 26).Select(i => new Mesh { name = ((char)('A' + i)).ToString() }).ToArray());
		Wire.set(letter, "LetterMeshFilter", letterObject.AddComponent<MeshFilter>());
		Wire.set(letter, "m_Renderer", letterObject.AddComponent<MeshRenderer>());
		LetterAnimations animations = root.AddComponent<LetterAnimations>();
		animations.RaysRoot = Wire.child(root, "Rays");
		animations.LetterRoot = letterObject;
		return root;
	}

	/// <summary>
	/// The view is hidden, and it gets one day stamp for each entry of DailyChallengeModule.prices.
	/// The children are numbered from one: with five prices they would be Day1 to Day5 in stamps[0]
	/// to stamps[4].
	/// </summary>
	static void buildDailyWordView(GameObject ngui)
	{
		GameObject view = Wire.child(ngui, "DailyChallenge_NGUI");
		view.SetActive(false);
		DailyChallenge_NGUI daily = view.AddComponent<DailyChallenge_NGUI>();
		daily.collectedLetters = Wire.add<UILabel>(view, "CollectedLetters");
		daily.timeLeft = Wire.add<UILabel>(view, "TimeLeft");
		Wire.set(daily, "notificationLabel", Wire.add<UILabel>(view, "Notification"));
		Wire.set(daily, "priceLabel", Wire.add<UILabel>(view, "Price"));
		daily.Color_Highlighted = Color.yellow;
		daily.Color_Future = Color.grey;
		daily.Color_Active = Color.white;
		daily.Color_Done = Color.green;
		DayStamp_NGUI[] stamps = new DayStamp_NGUI[DailyChallengeModule.prices.Length];
		for (int i = 0; i < stamps.Length; i++)
		{
			GameObject day = Wire.child(view, "Day" + (i + 1));
			stamps[i] = day.AddComponent<DayStamp_NGUI>();
			Wire.set(stamps[i], "ObjectRoot", day);
			Wire.set(stamps[i], "MyReward_Sprite", Wire.add<UISprite>(day, "Coin"));
			stamps[i].MyReward_Label = Wire.add<UILabel>(day, "Reward");
			Wire.set(stamps[i], "BGSprite_OBJ", Wire.add<UISprite>(day, "Background").gameObject);
			// Each stamp points back at the view's main script.
			Wire.set(stamps[i], "DailyChallenge_MAIN_script", daily);
		}
		Wire.set(daily, "DayStamps", stamps);
		// The Close button calls hide on the view.
		Wire.add<UIButton>(view, "Close").onClick.Add(new EventDelegate(daily, "hide"));
	}

	static void buildChalkboardMessage(GameObject ngui)
	{
		GameObject board = Wire.child(ngui, "ChalkboardMessage");
		ChalkboardMessage message = board.AddComponent<ChalkboardMessage>();
		Wire.set(message, "bgSprite", Wire.add<UISprite>(board, "Background"));
		Wire.set(message, "placeHolder", Wire.add<UIWidget>(board, "PlaceHolder"));
		UILabel all = Wire.add<UILabel>(board, "All");
		Wire.set(message, "all", all);
		// Collected and TweenLetters are children of the All label, not of the board.
		Wire.set(message, "collected", Wire.add<UILabel>(all.gameObject, "Collected"));
		Wire.set(message, "tweenLetters", Wire.add<UILabel>(all.gameObject, "TweenLetters"));
		Wire.set(message, "reward", Wire.add<UILabel>(board, "Reward"));
	}

	// The friends' list on the menu: six places, and under them the login or logout button.
	static void buildHighScoreList(GameObject ngui)
	{
		GameObject listObject = Wire.child(ngui, "HighScoreList");
		HighScoreList_NGUI list = listObject.AddComponent<HighScoreList_NGUI>();
		GameObject root = Wire.child(listObject, "HighScoreRoot");
		root.SetActive(false);
		Wire.set(list, "HighScoreRoot", root);
		// One position per shown score, stepping 60 down: Position0 is at y 0 and Position2 at y
		// -120.
		Wire.set(list, "listPositions", Enumerable.Range(0, HighScoreList_NGUI.MAX_SCORES_SHOWN)
			.Select(i => Wire.child(root, "Position" + i, new Vector3(0, -60 * i, 0)).transform).ToArray());
		Wire.set(list, "HighScoreList_prefab", Engine.buildAsset(buildHighScoreLine));

		GameObject info = Wire.child(listObject, "ButtonAndInfo");
		info.SetActive(false);
		HighScoreListButtonAndInfo buttonAndInfo = info.AddComponent<HighScoreListButtonAndInfo>();
		Wire.set(list, "buttonAndInfo", buttonAndInfo);
		UIButton login = Wire.add<UIButton>(info, "Login");
		// Login is wired to the button-and-info component, but logout (below) goes to the list
		// itself.
		login.onClick.Add(new EventDelegate(buttonAndInfo, "loginButtonPressed"));
		UIButton logout = Wire.add<UIButton>(info, "Logout");
		logout.onClick.Add(new EventDelegate(list, "logoutButtonPressed"));
		Wire.set(buttonAndInfo, "loginButton", login.gameObject);
		Wire.set(buttonAndInfo, "logoutButton", logout.gameObject);
		UILabel reward = Wire.add<UILabel>(login.gameObject, "Reward");
		// The text is fixed once at build time, so a reward amount of 100 would read "LOG IN: 100
		// COINS".
		reward.text = "LOG IN: " + FacebookRewardModule.rewardAmount + " COINS";
		Wire.set(info.AddComponent<ScoreboardView>(), "loginRewardLabel", reward);
	}

	/// <summary>
	/// Builds the prefab for one friend's row: rank, name and score labels, and an icon object with
	/// a renderer.
	/// </summary>
	static GameObject buildHighScoreLine()
	{
		GameObject line = new GameObject("HighScoreListObject");
		HighScoreListObject_NGUI entry = line.AddComponent<HighScoreListObject_NGUI>();
		entry.PlayerRank = Wire.add<UILabel>(line, "Rank");
		entry.PlayerName = Wire.add<UILabel>(line, "Name");
		entry.PlayerScore = Wire.add<UILabel>(line, "Score");
		entry.PlayerIcon_OBJ = Wire.child(line, "Icon");
		entry.PlayerIcon_OBJ.AddComponent<MeshRenderer>();
		return line;
	}
}
