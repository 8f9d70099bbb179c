// The scenes the engine would load, built in code: the main scene (Lantalin with its modules, the cameras,
// NGUI Root), the game scene that SceneLoader adds (the rooms), and the scene that reloads the main one.
using System.IO;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	static TheDevice theDevice;

	public static void register()
	{
		Engine.registerScene("MainScene", buildMain);
		Engine.registerScene("GameScene", buildGame);
		Engine.registerScene("SceneReloader", buildReloader);
		registerDataFiles();
	}

	// Every file resources/<path>.txt shipped with the code is the TextAsset at <path>.
	static void registerDataFiles()
	{
		string folder = Path.Combine(System.AppContext.BaseDirectory, "resources");
		if (!Directory.Exists(folder))
			return;
		foreach (string file in Directory.GetFiles(folder, "*.txt", SearchOption.AllDirectories))
		{
			string path = Path.ChangeExtension(Path.GetRelativePath(folder, file), null).Replace('\\', '/');
			string text = File.ReadAllText(file);
			Engine.registerResource(path, () => new TextAsset(text) { name = Path.GetFileNameWithoutExtension(file) });
		}
	}

	static void buildMain()
	{
		GameObject cameraObject = Wire.root("Main Camera");
		cameraObject.tag = "MainCamera";
		Camera uiCamera = cameraObject.AddComponent<Camera>();
		uiCamera.orthographic = true;
		uiCamera.orthographicSize = 384;
		uiCamera.clearFlags = CameraClearFlags.Depth;
		uiCamera.depth = 10;
		cameraObject.transform.position = new Vector3(0, 0, -100);
		cameraObject.AddComponent<BackStack>();

		GameObject plugins = Wire.root("RunBeforeAnyPlugins");
		plugins.AddComponent<RunBeforeAnyPlugins>();

		GameObject device = Wire.root("TheDevice");
		theDevice = device.AddComponent<TheDevice>();

		GameObject lantalin = Wire.root("Lantalin");
		lantalin.AddComponent<Lantalin>();
		addModules(lantalin);

		GameObject loader = Wire.root("SceneLoader");
		loader.AddComponent<SceneLoader>();

		GameObject ngui = buildNGUI();
		buildRound(lantalin, ngui);
		buildPlayer(lantalin, ngui);
		buildPickups(lantalin, ngui);
		buildBoosts(lantalin, ngui);
		buildMissions(lantalin, ngui);
		buildDaily(lantalin, ngui);
		buildStore(lantalin, ngui);
		buildShop(lantalin, ngui);

		foreach (GameObject g in new[] { cameraObject, plugins, device, ngui, lantalin, loader })
			g.SetActive(true);
	}

	static void addModules(GameObject lantalin)
	{
		lantalin.AddComponent<SplashModule>();
		lantalin.AddComponent<AudioModule>();
	}

	// Each part of the game adds its modules, views and prefabs in its own file (start/Scenes.<Part>.cs).
	static partial void buildShop(GameObject lantalin, GameObject ngui);
	static partial void buildRound(GameObject lantalin, GameObject ngui);
	static partial void buildPlayer(GameObject lantalin, GameObject ngui);
	static partial void buildPickups(GameObject lantalin, GameObject ngui);
	static partial void buildBoosts(GameObject lantalin, GameObject ngui);
	static partial void buildMissions(GameObject lantalin, GameObject ngui);
	static partial void buildDaily(GameObject lantalin, GameObject ngui);
	static partial void buildStore(GameObject lantalin, GameObject ngui);
	static partial void buildSettings(GameObject menu);
	static partial void buildWorld(GameObject world);

	static GameObject buildNGUI()
	{
		GameObject root = Wire.root("NGUI Root");
		Camera camera = Wire.add<Camera>(root, "Camera");
		camera.orthographic = true;
		camera.orthographicSize = 1;
		camera.nearClipPlane = -10;
		camera.clearFlags = CameraClearFlags.Depth;
		camera.depth = 20;
		camera.cullingMask = 1 << 5;

		GameObject splash = Wire.child(root, "SplashTitle");
		Wire.set(splash.AddComponent<SplashTitleSprite>(), "sprite", splash.AddComponent<UITexture>());
		return root;
	}

	static void buildGame()
	{
		GameObject world = Wire.root("Rooms");
		world.AddComponent<SpawnQueue>();
		buildWorld(world);
		world.SetActive(true);
	}

	static void buildReloader()
	{
		GameObject reloader = Wire.root("SceneReloader");
		reloader.AddComponent<ReloadMainScene>();
		reloader.SetActive(true);
	}
}
