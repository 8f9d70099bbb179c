// The round part of the main scene: the round's modules (the power-up time effect before GameModule, which
// zeroes Time.timeScale on Pause after it was saved), the pause menu, the screen dimmer and flashers, the
// result labels of the menu, the 3D UI's camera, and the assets they load (the font's material, the curves,
// the fanfare's CoinRain and PostIt).
using UnityEngine;

public static partial class Scenes
{
	static partial void buildRound(GameObject lantalin, GameObject ngui)
	{
		lantalin.AddComponent<ConstantTime>();
		lantalin.AddComponent<PowerUpEffectModule>();
		lantalin.AddComponent<SuperRandomBlastMegaHyperModule>();
		lantalin.AddComponent<GameModule>();
		lantalin.AddComponent<ScoreModule>();
		lantalin.AddComponent<ScoreMultiplierModule>();
		lantalin.AddComponent<EffectTextModule>();
		lantalin.AddComponent<ScreenTextModule>();
		lantalin.AddComponent<PauseModule>();
		lantalin.AddComponent<BackgroundModule>();
		lantalin.AddComponent<FanfareModule>();
		lantalin.AddComponent<ResultFeedbackModule>();
		lantalin.AddComponent<PostGameModule>();
		lantalin.AddComponent<LeaderboardsModule>();
		lantalin.AddComponent<DisableUi3DOnInGameModule>();

		GameObject pauseMenu = Wire.child(ngui, "PauseMenu");
		GameObject paused = Wire.child(pauseMenu, "Paused");
		Wire.add<UILabel>(paused, "Title").text = "PAUSED";
		PauseView pauseView = pauseMenu.AddComponent<PauseView>();
		GameObject pauseButton = eventButton(pauseMenu, "Pause", PEvent.Pause);
		Wire.add<UILabel>(pauseButton, "Label").text = "PAUSE";
		Wire.set(pauseView, "pauseButton", pauseButton);
		Wire.set(pauseView, "pausedMenu", paused);
		Wire.add<UILabel>(eventButton(paused, "Resume", PEvent.Resume), "Label").text = "RESUME";

		GameObject dimmer = Wire.child(ngui, "ScreenDimmer");
		dimmer.AddComponent<UISprite>().color = new Color(0, 0, 0, 0.5f);
		dimmer.AddComponent<ScreenDimmer>();
		GameObject flasher = Wire.child(ngui, "ScreenFlasher");
		Wire.set(flasher.AddComponent<ScreenFlasher>(), "flashCanvas", flasher.AddComponent<UISprite>());
		ScreenBorderFlasher border = Wire.add<ScreenBorderFlasher>(ngui, "ScreenBorderFlasher");
		for (int i = 1; i <= 4; ++i)
			Wire.set(border, "border" + i, Wire.add<UISprite>(border.gameObject, "Border" + i));

		GameObject result = Wire.child(ngui, "ResultDoubleLabel", new Vector3(0, 200, 0));
		ResultDoubleLabel resultLabel = result.AddComponent<ResultDoubleLabel>();
		Wire.set(resultLabel, "scoreLabel", tallyLabel<ResultScoreLabel, ValueRollerLong>(result, "Score"));
		Wire.set(resultLabel, "coinLabel", tallyLabel<ResultCoinLabel, ValueRollerInt>(result, "Coins"));

		// The 3D UI's camera (T3D finds it by name); it holds no script, so it may wake before the rest.
		Wire.root("T3DCamera").AddComponent<Camera>().gameObject.SetActive(true);

		Engine.registerResource(T2D.FONT_FOLDER + "/material", () => new Material(Shader.Find("Unlit/Transparent")) { name = "material" });
		Engine.registerResource("ValvorioCurveResources", buildCurves);
		Engine.registerResource("T3D/CoinRain", () => timedEffect("CoinRain", 3));
		Engine.registerResource("T3D/PostIt", () => new GameObject("PostIt"));
	}

	// A button that sends an event when clicked (ValvorioPEventButton wired to its UIButton as the inspector does).
	static GameObject eventButton(GameObject parent, string name, PEvent pEvent)
	{
		GameObject g = Wire.child(parent, name);
		ValvorioPEventButton sender = Wire.set(g.AddComponent<ValvorioPEventButton>(), "dispatchWhenPressed", pEvent);
		g.AddComponent<UIButton>().onClick.Add(new EventDelegate(sender, "UI_OnPress"));
		return g;
	}

	static TLabel tallyLabel<TLabel, TRoller>(GameObject parent, string name) where TLabel : ResultLabel where TRoller : MonoBehaviour
	{
		GameObject g = Wire.child(parent, name);
		TLabel label = g.AddComponent<TLabel>();
		Wire.set(label, "label", g.AddComponent<UILabel>());
		Wire.set(label, "roller", g.AddComponent<TRoller>());
		return label;
	}

	static GameObject timedEffect(string name, float seconds)
	{
		GameObject g = new GameObject(name);
		g.AddComponent<DestroyThisTimed>().destroyTime = seconds;
		return g;
	}

	// The curves of ValvorioCurves, in the order of its enum: slamIn, letterBounce, punchCurve, controllerAttenttion.
	static GameObject buildCurves()
	{
		GameObject g = new GameObject("ValvorioCurveResources");
		AnimationCurve[] curves = {
			new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.7f, 1.1f), new Keyframe(1, 1)),
			new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 1.2f), new Keyframe(0.75f, 0.9f), new Keyframe(1, 1)),
			new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 1), new Keyframe(1, 0)),
			new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.25f, 1), new Keyframe(0.5f, 0), new Keyframe(0.75f, 1), new Keyframe(1, 0)) };
		ValvorioCurveObject[] data = new ValvorioCurveObject[curves.Length];
		for (int i = 0; i < curves.Length; ++i)
		{
			data[i] = Wire.add<ValvorioCurveObject>(g, "Curve" + i);
			data[i].curve = curves[i];
		}
		Wire.set(g.AddComponent<ValvorioCurves>(), "curveData", data);
		return g;
	}
}
