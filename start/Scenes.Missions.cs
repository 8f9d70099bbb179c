// The missions part of the main scene: the mission-set module, the missions view and the in-game message
// under NGUI Root; and the chalkboards that the rooms of the game scene hang on their walls.
using UnityEngine;

public static partial class Scenes
{
	static partial void buildMissions(GameObject lantalin, GameObject ngui)
	{
		lantalin.AddComponent<MissionModule>();

		GameObject view = Wire.child(ngui, "MissionsView");
		UILabel[] texts = new UILabel[MissionModule.MISSIONS_PER_SET];
		GameObject[] marks = new GameObject[texts.Length];
		for (int i = 0; i < texts.Length; i++)
		{
			GameObject row = Wire.child(view, "Mission" + i, new Vector3(0, 100 - 100 * i, 0));
			texts[i] = Wire.add<UILabel>(row, "Text");
			UILabel mark = Wire.add<UILabel>(row, "Completed");
			mark.text = "COMPLETED";
			marks[i] = mark.gameObject;
			marks[i].SetActive(false);
		}
		MissionsView missionsView = view.AddComponent<MissionsView>();
		Wire.set(missionsView, "missionLabels", texts);
		Wire.set(missionsView, "completedMarks", marks);
		Wire.set(missionsView, "setLabel", Wire.add<UILabel>(view, "Set"));
		Wire.set(missionsView, "multiplierLabel", Wire.add<UILabel>(view, "Multiplier"));
		Wire.add<UIButton>(view, "Close").onClick.Add(new EventDelegate(() => School_NGUI.instanceObject.HideMissions()));
		view.SetActive(false);

		GameObject message = Wire.child(ngui, "InGameMessage");
		Wire.set(message.AddComponent<InGameMessage_NGUI>(), "messageLabel", Wire.add<UILabel>(message, "Label"));
	}

	// A chalkboard for a room's wall that shows a line of the kind asked for (the world part hangs them in its rooms).
	public static GameObject buildChalkboard(GameObject room, GameObjectLiitutauluNGUI.ContenSelection kind, Vector3 localPosition)
	{
		GameObject board = Wire.child(room, "Chalkboard", localPosition);
		GameObjectLiitutauluNGUI chalkboard = board.AddComponent<GameObjectLiitutauluNGUI>();
		Wire.set(chalkboard, "ChalkLabel", Wire.add<UILabel>(board, "ChalkLabel"));
		Wire.set(chalkboard, "mySelection", kind);
		if (kind == GameObjectLiitutauluNGUI.ContenSelection.twitter)
			board.AddComponent<DestroyIfNoTwitter>();
		return board;
	}
}
