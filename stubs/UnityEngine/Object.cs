// Stand-in for the engine's object model (UnityEngine): Object with the engine's null, GameObject, Component, Behaviour, MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int nextId = 1;
		readonly int instanceId = nextId++;
		internal bool destroyed, destroyQueued;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }
		public int GetInstanceID() { return instanceId; }

		static bool isNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = isNull(a), bn = isNull(b);
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !isNull(o); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && destroyed; }
		public override int GetHashCode() { return instanceId; }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static Object Instantiate(Object original) { return Cloner.clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Cloner.clone(original, position, rotation); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.clone(original, null, null); }

		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float delay)
		{
			if (isNull(obj))
				return;
			if (delay > 0)
				Engine.schedule(Time.time + delay, () => Destroy(obj));
			else
				Engine.queueDestroy(obj);
		}
		public static void DestroyImmediate(Object obj) { if (!isNull(obj)) Engine.destroyNow(obj); }
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj is Component ? ((Component)obj).gameObject : null);
			if (go != null)
				go.transform.root.gameObject.keepOnLoad = true;
		}
		public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			if (typeof(T) == typeof(GameObject))
				return Engine.sceneObjects().Where(g => g.activeInHierarchy).Cast<T>().ToArray();
			return Engine.sceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.live).OfType<T>().ToArray();
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool selfActive = true, keepOnLoad, isAsset;
		internal bool wasActiveInHierarchy;
		public int layer;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string _name)
		{
			name = _name;
			isAsset = Engine.buildingAsset;
			transform = new Transform();
			attach(transform);
			if (!isAsset)
				Engine.addRoot(this);
			wasActiveInHierarchy = activeInHierarchy;
		}
		public GameObject(string _name, params Type[] types) : this(_name)
		{
			foreach (Type t in types)
				AddComponent(t);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return selfActive; } }
		public bool activeInHierarchy
		{
			get { return selfActive && !isAsset && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public void SetActive(bool value)
		{
			if (selfActive == value)
				return;
			selfActive = value;
			Engine.refreshActivation(this);
		}
		/// <summary>
		/// Only the tag strings are compared here, so a tag that is not defined gives false; Unity
		/// reports an error for a tag that is not defined.
		/// </summary>
		public bool CompareTag(string t) { return tag == t; }

		void attach(Component c)
		{
			c.gameObject = this;
			c.name = name;
			components.Add(c);
		}
		internal Component addComponentNoAwake(Type t)
		{
			Component c = (Component)Activator.CreateInstance(t, true);
			attach(c);
			return c;
		}
		public Component AddComponent(Type t)
		{
			// Only the first type named in each RequireComponent is added here; Unity also adds
			// the second and third types the attribute can name.
			foreach (RequireComponent r in t.GetCustomAttributes(typeof(RequireComponent), true))
				if (r.m_Type0 != null && GetComponent(r.m_Type0) == null)
					AddComponent(r.m_Type0);
			Component c = addComponentNoAwake(t);
			if (activeInHierarchy)
				Engine.awaken(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		internal IEnumerable<Component> live { get { return components.Where(c => !c.destroyed); } }
		public Component GetComponent(Type t) { return live.FirstOrDefault(c => t.IsInstanceOfType(c)); }
		public T GetComponent<T>() { return live.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(string typeName) { return live.FirstOrDefault(c => c.GetType().Name == typeName); }
		public T[] GetComponents<T>() { return live.OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>(false).FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			return transform.selfAndDescendants().Where(tr => includeInactive || tr.gameObject.activeInHierarchy)
				.SelectMany(tr => tr.gameObject.live.OfType<T>()).ToArray();
		}
		/// <summary>
		/// Inactive objects on the way up are searched here too, unlike Unity's default, which
		/// skips inactive game objects.
		/// </summary>
		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null)
					return c;
			}
			return default(T);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		public void SendMessage(string method) { SendMessage(method, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string method, object value) { SendMessage(method, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string method, SendMessageOptions options) { SendMessage(method, null, options); }
		public void SendMessage(string method, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in live.ToList())
				if (c is MonoBehaviour)
					received |= Messages.send(c, method, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + method + " has no receiver on " + name);
		}
		/// <summary>
		/// The options argument is ignored, and every object gets DontRequireReceiver, so no error
		/// is logged when nothing receives the message, unlike Unity with RequireReceiver.
		/// </summary>
		public void BroadcastMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			foreach (Transform t in transform.selfAndDescendants().Where(t => t.gameObject.activeInHierarchy).ToList())
				t.gameObject.SendMessage(method, value, SendMessageOptions.DontRequireReceiver);
		}

		public static GameObject Find(string path)
		{
			string[] parts = path.Trim('/').Split('/');
			foreach (GameObject root in Engine.sceneObjects().Where(g => g.transform.parent == null).ToList())
			{
				if (root.name != parts[0] || !root.activeInHierarchy)
					continue;
				Transform found = parts.Length == 1 ? root.transform : root.transform.Find(string.Join("/", parts.Skip(1)));
				if (found != null && found.gameObject.activeInHierarchy)
					return found.gameObject;
			}
			if (parts.Length == 1)
				return Engine.sceneObjects().FirstOrDefault(g => g.name == path && g.activeInHierarchy);
			return null;
		}
		public static GameObject FindWithTag(string t) { return Engine.sceneObjects().FirstOrDefault(g => g.tag == t && g.activeInHierarchy); }
		public static GameObject[] FindGameObjectsWithTag(string t) { return Engine.sceneObjects().Where(g => g.tag == t && g.activeInHierarchy).ToArray(); }
		/// <summary>
		/// Every primitive gets a BoxCollider and a MeshFilter with no mesh here; Unity fills in
		/// the mesh and gives spheres a SphereCollider, capsules and cylinders a CapsuleCollider,
		/// and planes and quads a MeshCollider.
		/// </summary>
		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			GameObject go = new GameObject(type.ToString());
			go.AddComponent<MeshFilter>();
			go.AddComponent<MeshRenderer>();
			go.AddComponent<BoxCollider>();
			return go;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject != null ? gameObject.name : base.name; } set { if (gameObject != null) gameObject.name = value; else base.name = value; } }
		public Component GetComponent(Type t) { return gameObject.GetComponent(t); }
		public Component GetComponent(string t) { return gameObject.GetComponent(t); }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
		public bool CompareTag(string t) { return gameObject.tag == t; }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Camera camera { get { return gameObject.camera; } }
		public Animation animation { get { return gameObject.animation; } }
		public ParticleSystem particleSystem { get { return gameObject.particleSystem; } }
		public void SendMessage(string method) { gameObject.SendMessage(method); }
		public void SendMessage(string method, object value) { gameObject.SendMessage(method, value); }
		public void SendMessage(string method, object value, SendMessageOptions options) { gameObject.SendMessage(method, value, options); }
		public void SendMessage(string method, SendMessageOptions options) { gameObject.SendMessage(method, options); }
		public void BroadcastMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { gameObject.BroadcastMessage(method, value, options); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		[NonSerialized] internal bool awoken, enabledCalled;
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value)
					return;
				isEnabled = value;
				Engine.refreshEnabled(this);
			}
		}
		public bool isActiveAndEnabled { get { return isEnabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool started;
		public bool useGUILayout = true;

		public Coroutine StartCoroutine(IEnumerator routine) { return Coroutines.start(this, routine); }
		public Coroutine StartCoroutine(string method) { return StartCoroutine(method, null); }
		public Coroutine StartCoroutine(string method, object value)
		{
			MethodInfo m = Messages.find(GetType(), method);
			return StartCoroutine((IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }));
		}
		public void StopCoroutine(IEnumerator routine) { Coroutines.stop(this, c => c.root == routine); }
		public void StopCoroutine(Coroutine routine) { Coroutines.stop(this, c => c == routine); }
		public void StopCoroutine(string method) { Coroutines.stop(this, c => c.methodName == method); }
		public void StopAllCoroutines() { Coroutines.stop(this, c => true); }

		public void Invoke(string method, float delay) { Engine.invoke(this, method, delay, -1); }
		public void InvokeRepeating(string method, float delay, float rate) { Engine.invoke(this, method, delay, rate); }
		public void CancelInvoke() { Engine.cancelInvoke(this, null); }
		public void CancelInvoke(string method) { Engine.cancelInvoke(this, method); }
		public bool IsInvoking(string method) { return Engine.isInvoking(this, method); }

		public static void print(object message) { Debug.Log(message); }
	}

	// Finds and calls the engine's messages by name, whatever their access.
	internal static class Messages
	{
		static readonly Dictionary<Tuple<Type, string>, MethodInfo> cache = new Dictionary<Tuple<Type, string>, MethodInfo>();

		internal static MethodInfo find(Type type, string method)
		{
			var key = Tuple.Create(type, method);
			MethodInfo found;
			if (cache.TryGetValue(key, out found))
				return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == method && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition)
					.OrderBy(m => m.GetParameters().Length).FirstOrDefault();
			cache[key] = found;
			return found;
		}

		// Calls the message; returns whether the component has it. Coroutine messages start as coroutines.
		internal static bool send(Component target, string method, object value)
		{
			MethodInfo m = find(target.GetType(), method);
			if (m == null)
				return false;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new[] { value ?? defaultOf(ps[0].ParameterType) };
			object result;
			try
			{
				result = m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				// As the engine does: the exception is logged and the frame goes on.
				Debug.LogException(e.InnerException);
				return true;
			}
			if (result is IEnumerator && target is MonoBehaviour)
				((MonoBehaviour)target).StartCoroutine((IEnumerator)result);
			return true;
		}

		static object defaultOf(Type t) { return t.IsValueType ? Activator.CreateInstance(t) : null; }
	}
}
