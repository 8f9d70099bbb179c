// Stand-in for the engine's services (UnityEngine): Time with a fixed frame step, Input fed by the start, Screen,
// Application, PlayerPrefs kept in a file, Resources, Debug, WWW, attributes and small enums.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public const float frameStep = 1f / 30f;
		static float scale = 1;
		internal static bool inFixedStep;
		public static float time { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }
		public static float fixedDeltaTime = 0.02f;
		public static float maximumDeltaTime = 1f / 3f;
		public static float timeScale { get { return scale; } set { scale = Mathf.Max(0, value); } }
		/// <summary>
		/// Each frame here lasts exactly frameStep, capped by maximumDeltaTime and scaled by
		/// timeScale, while Unity's deltaTime follows the measured frame time; inside a fixed step
		/// both give fixedDeltaTime.
		/// </summary>
		public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : Mathf.Min(frameStep, maximumDeltaTime) * scale; } }
		public static float unscaledDeltaTime { get { return frameStep; } }
		public static float smoothDeltaTime { get { return deltaTime; } }
		/// <summary>
		/// Returns time itself, while Unity gives the time at which the latest fixed step began.
		/// </summary>
		public static float fixedTime { get { return time; } }

		internal static void reset()
		{
			time = unscaledTime = realtimeSinceStartup = 0;
			frameCount = 0;
			scale = 1;
			fixedDeltaTime = 0.02f;
		}
		internal static void beginFrame()
		{
			frameCount++;
			time += deltaTime;
			unscaledTime += frameStep;
			realtimeSinceStartup += frameStep;
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public float deltaTime;
		public int tapCount;
		public TouchPhase phase;
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow,
		Mouse0 = 323, Menu = 319
	}

	// Input as the start feeds it: the touches and keys of the coming frame.
	public static class Input
	{
		static readonly List<Touch> current = new List<Touch>();
		static readonly List<Touch> nextTouches = new List<Touch>();
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> nextDown = new HashSet<KeyCode>(), nextUp = new HashSet<KeyCode>();
		static bool mouseHeld, mouseDown, mouseUp;
		public static Vector3 mousePosition { get; private set; }
		public static bool multiTouchEnabled = true;

		public static int touchCount { get { return current.Count; } }
		public static Touch GetTouch(int i) { return current[i]; }
		public static Touch[] touches { get { return current.ToArray(); } }
		public static bool GetKey(KeyCode k) { return held.Contains(k); }
		public static bool GetKeyDown(KeyCode k) { return down.Contains(k); }
		public static bool GetKeyUp(KeyCode k) { return up.Contains(k); }
		/// <summary>
		/// Only button 0 answers here, while Unity also reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButton(int b) { return b == 0 && mouseHeld; }
		public static bool GetMouseButtonDown(int b) { return b == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int b) { return b == 0 && mouseUp; }

		// The start's side: a touch of the next frame (the mouse follows the first finger, as on a device), and keys.
		public static void feedTouch(int finger, Vector2 position, TouchPhase phase)
		{
			Touch last = current.FirstOrDefault(t => t.fingerId == finger);
			nextTouches.Add(new Touch { fingerId = finger, position = position, phase = phase, tapCount = 1, deltaTime = Time.frameStep,
				deltaPosition = phase == TouchPhase.Began ? Vector2.zero : position - last.position });
		}
		/// <summary>
		/// A fed key is down and up in the same frame, and beginFrame keeps it held for that one
		/// frame only, whereas in Unity GetKeyDown and GetKeyUp come on separate frames and the key
		/// stays held between them.
		/// </summary>
		public static void feedKey(KeyCode k) { nextDown.Add(k); nextUp.Add(k); }

		internal static void reset()
		{
			current.Clear(); nextTouches.Clear(); held.Clear(); down.Clear(); up.Clear(); nextDown.Clear(); nextUp.Clear();
			mouseHeld = mouseDown = mouseUp = false;
		}

		internal static void beginFrame()
		{
			current.Clear();
			current.AddRange(nextTouches);
			nextTouches.Clear();
			down.Clear(); up.Clear();
			held.RemoveWhere(k => !nextDown.Contains(k));
			down.UnionWith(nextDown);
			held.UnionWith(nextDown);
			up.UnionWith(nextUp);
			nextDown.Clear(); nextUp.Clear();
			mouseDown = mouseUp = false;
			if (current.Count > 0)
			{
				Touch t = current[0];
				mousePosition = new Vector3(t.position.x, t.position.y, 0);
				mouseDown = t.phase == TouchPhase.Began;
				mouseUp = t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled;
				mouseHeld = !mouseUp;
			}
			else
				mouseHeld = false;
		}

		// The engine's OnMouseDown: the collider under the pointer, seen by the cameras from the highest depth down, gets the message.
		internal static void sendMouseDown()
		{
			RaycastHit hit;
			if (mouseDown)
				foreach (Camera cam in Camera.allCameras.OrderByDescending(c => c.depth))
					if (Physics.Raycast(cam.ScreenPointToRay(mousePosition), out hit, float.MaxValue, cam.cullingMask))
					{
						hit.collider.gameObject.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
						return;
					}
		}
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed here, while Unity reports the real size of the screen or window.
		/// </summary>
		public static int width = 960, height = 640;
		public static float dpi = 160;
		public static bool autorotateToPortrait, autorotateToPortraitUpsideDown, autorotateToLandscapeLeft = true, autorotateToLandscapeRight = true;
		public static int sleepTimeout;
	}

	public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "game-save");
		public static string dataPath = AppContext.BaseDirectory;
		public static bool isEditor { get { return false; } }
		public static bool isPlaying { get { return true; } }
		public static int targetFrameRate = 30;
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get { return Engine.levelName(loadedLevel); } }
		public static readonly List<string> openedURLs = new List<string>();
		public static bool quitRequested;

		public static void LoadLevel(int index) { Engine.loadLevel(index, false); }
		public static void LoadLevel(string name) { Engine.loadLevel(name, false); }
		public static void LoadLevelAdditive(int index) { Engine.loadLevel(index, true); }
		public static void LoadLevelAdditive(string name) { Engine.loadLevel(name, true); }
		/// <summary>
		/// Only records and logs the URL, while Unity opens it in the system's browser.
		/// </summary>
		public static void OpenURL(string url) { openedURLs.Add(url); Debug.Log("OpenURL " + url); }
		/// <summary>
		/// Only sets a flag, while a built Unity player closes the application.
		/// </summary>
		public static void Quit() { quitRequested = true; }
	}

	// Values kept in a file under Application.persistentDataPath, written on every change.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string loadedFrom;

		static string file { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }

		internal static void reload() { values = null; }

		static Dictionary<string, string> data
		{
			get
			{
				if (values == null || loadedFrom != file)
				{
					loadedFrom = file;
					values = new Dictionary<string, string>();
					if (File.Exists(file))
						foreach (string line in File.ReadAllLines(file))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0)
								values[unescape(line.Substring(0, tab))] = unescape(line.Substring(tab + 1));
						}
				}
				return values;
			}
		}
		static string escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }
		static string unescape(string s)
		{
			var b = new System.Text.StringBuilder();
			for (int i = 0; i < s.Length; ++i)
			{
				if (s[i] == '\\' && i + 1 < s.Length)
				{
					char n = s[++i];
					b.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n);
				}
				else
					b.Append(s[i]);
			}
			return b.ToString();
		}

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(file, data.Select(kv => escape(kv.Key) + "\t" + escape(kv.Value)));
		}
		static void set(string key, string value) { data[key] = value; Save(); }
		static string get(string key) { string v; return data.TryGetValue(key, out v) ? v : null; }

		public static bool HasKey(string key) { return data.ContainsKey(key); }
		// For the start's show command: every saved key with its value.
		public static IEnumerable<KeyValuePair<string, string>> all { get { return data.OrderBy(kv => kv.Key).ToList(); } }
		public static void DeleteKey(string key) { data.Remove(key); Save(); }
		public static void DeleteAll() { data.Clear(); Save(); }
		public static void SetInt(string key, int value) { set(key, value.ToString()); }
		public static void SetFloat(string key, float value) { set(key, value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { set(key, value ?? ""); }
		public static int GetInt(string key, int fallback = 0) { int v; return int.TryParse(get(key), out v) ? v : fallback; }
		public static float GetFloat(string key, float fallback = 0)
		{
			float v;
			return float.TryParse(get(key), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v) ? v : fallback;
		}
		public static string GetString(string key, string fallback = "") { return get(key) ?? fallback; }
	}

	public static class Resources
	{
		public static Object Load(string path) { return Engine.loadResource(path, typeof(Object)); }
		public static Object Load(string path, Type type) { return Engine.loadResource(path, type); }
		public static T Load<T>(string path) where T : Object { return (T)Engine.loadResource(path, typeof(T)); }
		public static T[] LoadAll<T>(string folder) where T : Object
		{
			return Engine.resourcePaths(folder).Select(p => Engine.loadResource(p, typeof(T))).OfType<T>().ToArray();
		}
		public static Object[] LoadAll(string folder) { return LoadAll<Object>(folder); }
		public static void UnloadAsset(Object asset) { }
		/// <summary>
		/// Finishes at once with nothing freed, while Unity unloads unused assets over the
		/// following frames.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
	}

	public class TextAsset : Object
	{
		public string text { get; private set; }
		public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(text); } }
		public TextAsset() : this("") { }
		public TextAsset(string _text) { text = _text; }
	}

	public static class Debug
	{
		public static bool isDebugBuild = false;
		/// <summary>
		/// Writes to standard error, not to Unity's console and log file.
		/// </summary>
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogError(object message)
		{
			Engine.errors.Add(message + "");
			Console.Error.WriteLine("Error: " + message);
		}
		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogException(Exception e) { LogError(e.ToString()); }
		/// <summary>
		/// The draw calls here do nothing, while Unity draws these lines in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 a, Vector3 b) { }
		public static void DrawLine(Vector3 a, Vector3 b, Color c) { }
		public static void DrawRay(Vector3 a, Vector3 d) { }
		public static void DrawRay(Vector3 a, Vector3 d, Color c) { }
	}

	// There is no network here: every download ends at once with an error, unless it reads a local file.
	public class WWW : IDisposable
	{
		public string url { get; private set; }
		public string error { get; private set; }
		public byte[] bytes { get; private set; }
		public bool isDone { get { return true; } }
		public float progress { get { return 1; } }
		public string text { get { return bytes == null ? "" : System.Text.Encoding.UTF8.GetString(bytes); } }
		/// <summary>
		/// Downloaded bytes are not decoded, so the texture is 1 by 1, while Unity builds it from
		/// the JPG or PNG data.
		/// </summary>
		public Texture2D texture { get { return new Texture2D(bytes == null ? 8 : 1, bytes == null ? 8 : 1); } }
		public WWW(string _url)
		{
			url = _url;
			if (_url.StartsWith("file://") && File.Exists(_url.Substring(7)))
				bytes = File.ReadAllBytes(_url.Substring(7));
			else
				error = "Couldn't resolve host: no network";
		}
		public void Dispose() { }
	}

	public static class SystemInfo
	{
		/// <summary>
		/// These values are fixed here, while Unity reads them from the device.
		/// </summary>
		public static int systemMemorySize = 2048;
		public static string deviceModel = "Stand-in device";
		public static string deviceUniqueIdentifier = "0";
	}

	// The Java bridge of a device: there is no Java VM here.
	public static class AndroidJNI
	{
		public static IntPtr FindClass(string name) { return IntPtr.Zero; }
		public static IntPtr GetStaticFieldID(IntPtr clazz, string name, string sig) { return IntPtr.Zero; }
		public static int GetStaticIntField(IntPtr clazz, IntPtr field) { return 0; }
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawCube(Vector3 center, Vector3 size) { }
		public static void DrawWireCube(Vector3 center, Vector3 size) { }
		public static void DrawSphere(Vector3 center, float radius) { }
		public static void DrawWireSphere(Vector3 center, float radius) { }
		public static void DrawLine(Vector3 a, Vector3 b) { }
	}

	public static class GUI
	{
		/// <summary>
		/// Nothing is drawn here, unlike Unity's immediate-mode GUI.
		/// </summary>
		public static void DrawTexture(Rect r, Texture t) { }
		public static void Label(Rect r, string text) { }
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask m) { return m.value; }
		public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string t) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string t) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class MultilineAttribute : Attribute { public MultilineAttribute() { } public MultilineAttribute(int l) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class TextAreaAttribute : Attribute { public TextAreaAttribute() { } public TextAreaAttribute(int a, int b) { } }
	[AttributeUsage(AttributeTargets.Method)] public sealed class ContextMenu : Attribute { public ContextMenu(string t) { } }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type t) { m_Type0 = t; }
	}
}

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }
}
