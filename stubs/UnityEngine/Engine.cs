// Stand-in for the engine's player loop (UnityEngine): activation, Awake/OnEnable/Start/Update/LateUpdate/FixedUpdate,
// deferred Destroy, Invoke, scenes and resources. The start drives it one fixed frame at a time through Engine.frame().
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		internal static bool buildingAsset;
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<Tuple<float, Action>> scheduled = new List<Tuple<float, Action>>();
		static readonly List<Invocation> invocations = new List<Invocation>();
		static readonly Dictionary<string, Func<Object>> resourceFactories = new Dictionary<string, Func<Object>>();
		static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		static readonly List<Tuple<string, Action>> scenes = new List<Tuple<string, Action>>();
		static Action pendingLoad;
		static float fixedAccumulator;

		// Messages that the game logs as errors, and exceptions thrown in its messages.
		public static readonly List<string> errors = new List<string>();

		class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float time, rate;
		}

		internal static void addRoot(GameObject g) { objects.Add(g); }
		internal static IEnumerable<GameObject> sceneObjects() { return objects.Where(g => !g.destroyed); }

		// Everything the engine held is destroyed (OnDisable, OnDestroy) and dropped: a new run starts from nothing.
		public static void reset()
		{
			foreach (GameObject g in sceneObjects().Where(g => g.transform.parent == null).ToList())
				destroyNow(g);
			objects.Clear();
			behaviours.Clear();
			destroyQueue.Clear();
			scheduled.Clear();
			invocations.Clear();
			resources.Clear();
			resourceFactories.Clear();
			scenes.Clear();
			errors.Clear();
			pendingLoad = null;
			fixedAccumulator = 0;
			Coroutines.clear();
			Time.reset();
			Input.reset();
			Physics.reset();
			PlayerPrefs.reload();
			Application.loadedLevel = 0;
		}

		// --- lifecycle ---

		internal static void awaken(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b != null && b.awoken)
				return;
			if (b != null)
				b.awoken = true;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
				behaviours.Add(mb);
			Messages.send(c, "Awake", null);
			if (b != null && !b.destroyed && b.enabled && b.gameObject.activeInHierarchy)
				enable(b);
		}

		static void enable(Behaviour b)
		{
			b.enabledCalled = true;
			Messages.send(b, "OnEnable", null);
		}

		static void disable(Behaviour b)
		{
			b.enabledCalled = false;
			Messages.send(b, "OnDisable", null);
		}

		internal static void refreshActivation(GameObject root)
		{
			foreach (Transform t in root.transform.selfAndDescendants().ToList())
			{
				GameObject g = t.gameObject;
				bool now = g.activeInHierarchy;
				if (now == g.wasActiveInHierarchy)
					continue;
				g.wasActiveInHierarchy = now;
				foreach (Component c in g.components.ToList())
				{
					if (c.destroyed)
						continue;
					Behaviour b = c as Behaviour;
					if (now)
					{
						if (b == null || !b.awoken)
							awaken(c);
						else if (b.enabled && !b.enabledCalled)
							enable(b);
					}
					else if (b != null)
					{
						if (b.enabledCalled)
							disable(b);
						if (b is MonoBehaviour)
							Coroutines.stop((MonoBehaviour)b, co => true);
					}
				}
			}
		}

		internal static void refreshEnabled(Behaviour b)
		{
			if (b.destroyed || !b.gameObject.activeInHierarchy)
				return;
			if (!b.awoken)
				awaken(b);
			else if (b.enabled && !b.enabledCalled)
				enable(b);
			else if (!b.enabled && b.enabledCalled)
				disable(b);
		}

		// Awake and OnEnable for a tree that was built or copied inactive-free, after all of it exists.
		internal static void awakenTree(GameObject root)
		{
			foreach (Transform t in root.transform.selfAndDescendants().ToList())
			{
				t.gameObject.wasActiveInHierarchy = t.gameObject.activeInHierarchy;
				if (!t.gameObject.activeInHierarchy)
					continue;
				foreach (Component c in t.gameObject.components.ToList())
					if (!c.destroyed)
						awaken(c);
			}
		}

		// --- destroy ---

		internal static void queueDestroy(Object o)
		{
			if (o.destroyQueued)
				return;
			o.destroyQueued = true;
			destroyQueue.Add(o);
		}

		internal static void destroyNow(Object o)
		{
			if (o.destroyed)
				return;
			GameObject g = o as GameObject;
			if (g != null)
			{
				foreach (Transform t in g.transform.selfAndDescendants().Reverse().ToList())
				{
					foreach (Component c in t.gameObject.components.ToList())
						destroyComponent(c);
					t.gameObject.destroyed = true;
					objects.Remove(t.gameObject);
				}
				if (g.transform.parent != null)
					g.transform.parent.children.Remove(g.transform);
				return;
			}
			Component comp = o as Component;
			if (comp != null)
			{
				destroyComponent(comp);
				comp.gameObject.components.Remove(comp);
				return;
			}
			o.destroyed = true;
		}

		static void destroyComponent(Component c)
		{
			if (c.destroyed)
				return;
			Behaviour b = c as Behaviour;
			if (b != null && b.enabledCalled)
				disable(b);
			if (b == null || b.awoken)
				Messages.send(c, "OnDestroy", null);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				Coroutines.stop(mb, co => true);
				invocations.RemoveAll(i => i.owner == mb);
			}
			c.destroyed = true;
		}

		// --- time-based work ---

		internal static void schedule(float time, Action action) { scheduled.Add(Tuple.Create(time, action)); }

		internal static void invoke(MonoBehaviour owner, string method, float delay, float rate)
		{
			invocations.Add(new Invocation { owner = owner, method = method, time = Time.time + delay, rate = rate });
		}
		internal static void cancelInvoke(MonoBehaviour owner, string method)
		{
			invocations.RemoveAll(i => i.owner == owner && (method == null || i.method == method));
		}
		internal static bool isInvoking(MonoBehaviour owner, string method)
		{
			return invocations.Any(i => i.owner == owner && (method == null || i.method == method));
		}

		static void runTimed()
		{
			foreach (var s in scheduled.Where(s => s.Item1 <= Time.time).ToList())
			{
				scheduled.Remove(s);
				s.Item2();
			}
			foreach (Invocation i in invocations.Where(i => i.time <= Time.time).ToList())
			{
				if (!invocations.Contains(i))
					continue;
				if (i.rate > 0)
					i.time += i.rate;
				else
					invocations.Remove(i);
				if (!i.owner.destroyed)
					Messages.send(i.owner, i.method, null);
			}
		}

		// --- the frame ---

		static IEnumerable<MonoBehaviour> running()
		{
			behaviours.RemoveAll(b => b.destroyed);
			return behaviours.Where(b => b.enabled && !b.destroyed && b.gameObject.activeInHierarchy).ToList();
		}

		static void runStarts()
		{
			foreach (MonoBehaviour b in running())
				if (!b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					Messages.send(b, "Start", null);
				}
		}

		static void call(string message)
		{
			foreach (MonoBehaviour b in running())
				if (b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy)
					Messages.send(b, message, null);
		}

		// One frame of the fixed frame step, in the engine's order.
		public static void frame()
		{
			Time.beginFrame();
			Input.beginFrame();
			runStarts();
			fixedAccumulator += Time.deltaTime;
			while (fixedAccumulator >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0)
			{
				fixedAccumulator -= Time.fixedDeltaTime;
				Time.inFixedStep = true;
				call("FixedUpdate");
				Physics.step(Time.fixedDeltaTime);
				Time.inFixedStep = false;
			}
			Input.sendMouseDown();
			call("Update");
			runTimed();
			Coroutines.tick(false);
			runStarts();
			call("LateUpdate");
			Renderer.updateVisibility();
			Coroutines.tick(true);
			// Objects passed to Destroy are removed only here, after the end-of-frame coroutines
			// have run. Unity destroys them after the Update loop and before rendering, so a
			// coroutine resuming at WaitForEndOfFrame here still finds them alive.
			while (destroyQueue.Count > 0)
			{
				List<Object> queue = destroyQueue.ToList();
				destroyQueue.Clear();
				foreach (Object o in queue)
					destroyNow(o);
			}
			if (pendingLoad != null)
			{
				Action load = pendingLoad;
				pendingLoad = null;
				load();
			}
		}

		public static void run(float seconds)
		{
			int frames = Mathf.RoundToInt(seconds / Time.frameStep);
			for (int i = 0; i < frames; ++i)
				frame();
		}

		// Sends a message to every active object, as the engine does for OnApplicationPause and OnApplicationFocus.
		public static void sendToAll(string message, object value)
		{
			foreach (MonoBehaviour b in running())
				Messages.send(b, message, value);
		}

		// --- scenes ---

		public static void registerScene(string name, Action build) { scenes.Add(Tuple.Create(name, build)); }

		internal static void loadLevel(int index, bool additive)
		{
			if (index < 0 || index >= scenes.Count)
			{
				Debug.LogError("Level " + index + " couldn't be loaded: it is not in the build.");
				return;
			}
			pendingLoad = () =>
			{
				if (!additive)
				{
					foreach (GameObject g in sceneObjects().Where(g => g.transform.parent == null && !g.keepOnLoad).ToList())
						destroyNow(g);
					Application.loadedLevel = index;
				}
				scenes[index].Item2();
				sendToAll("OnLevelWasLoaded", index);
			};
		}

		// The first scene, as the player opens it: built at once, with no OnLevelWasLoaded.
		public static void openFirstLevel()
		{
			Application.loadedLevel = 0;
			scenes[0].Item2();
		}
		internal static void loadLevel(string name, bool additive) { loadLevel(scenes.FindIndex(s => s.Item1 == name), additive); }
		internal static string levelName(int index) { return index >= 0 && index < scenes.Count ? scenes[index].Item1 : ""; }

		// --- resources ---

		// An asset: built once, outside the scene, the first time it is loaded.
		public static void registerResource(string path, Func<Object> build) { resourceFactories[path] = build; }

		public static T buildAsset<T>(Func<T> build)
		{
			bool was = buildingAsset;
			buildingAsset = true;
			try { return build(); }
			finally { buildingAsset = was; }
		}

		internal static Object loadResource(string path, Type type)
		{
			Object o;
			if (!resources.TryGetValue(path, out o) || o.destroyed)
			{
				Func<Object> build;
				if (resourceFactories.TryGetValue(path, out build))
					o = buildAsset(build);
				else
				{
					// A path with nothing registered gives a blank object of the asked type here,
					// with a warning, where Unity's Resources.Load returns null.
					Debug.LogWarning("Resources.Load: nothing is registered at " + path + ", a blank " + type.Name + " stands in.");
					o = buildAsset(() => placeholder(path, type));
				}
				resources[path] = o;
			}
			if (type.IsInstanceOfType(o))
				return o;
			if (o is GameObject && typeof(Component).IsAssignableFrom(type))
				return ((GameObject)o).GetComponent(type);
			return null;
		}

		internal static IEnumerable<string> resourcePaths(string folder)
		{
			string prefix = folder.TrimEnd('/') + "/";
			return resourceFactories.Keys.Where(k => k.StartsWith(prefix) || folder == "").ToList();
		}

		static Object placeholder(string path, Type type)
		{
			string name = path.Substring(path.LastIndexOf('/') + 1);
			if (type == typeof(Object) || type == typeof(GameObject))
				return new GameObject(name);
			if (typeof(Component).IsAssignableFrom(type))
				return new GameObject(name).AddComponent(type);
			if (type == typeof(TextAsset))
				return new TextAsset("") { name = name };
			Object o = (Object)Activator.CreateInstance(type, true);
			o.name = name;
			return o;
		}
	}
}
