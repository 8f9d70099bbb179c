// Stand-in for the engine's Instantiate (UnityEngine): copies an object tree with its components' serialized fields
// (public or [SerializeField]) and points references inside the tree at the copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Cloner
	{
		const BindingFlags fieldFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static Object clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original == null)
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
			if (source == null)
			{
				Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
				copyFields(original, copy, new Dictionary<Object, Object>());
				copy.name = original.name + "(Clone)";
				return copy;
			}

			var map = new Dictionary<Object, Object>();
			var made = new List<GameObject>();
			GameObject root = Engine.buildAsset(() => copyTree(source, null, map, made));
			foreach (var pair in map.ToList())
				if (pair.Key is Component)
					copyFields(pair.Key, pair.Value, map);
			root.name = source.name + "(Clone)";
			root.transform.localPosition = position ?? source.transform.position;
			root.transform.localRotation = rotation ?? source.transform.rotation;
			root.transform.localScale = source.transform.localScale;
			foreach (GameObject g in made)
			{
				g.isAsset = false;
				Engine.addRoot(g);
			}
			Engine.awakenTree(root);
			return original is GameObject ? root : map[original];
		}

		static GameObject copyTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<GameObject> made)
		{
			GameObject g = new GameObject(source.name);
			made.Add(g);
			g.layer = source.layer;
			g.tag = source.tag;
			g.selfActive = source.selfActive;
			map[source] = g;
			map[source.transform] = g.transform;
			if (parent != null)
				g.transform.SetParent(parent, false);
			foreach (Component c in source.live.Where(c => !(c is Transform)))
				map[c] = g.addComponentNoAwake(c.GetType());
			foreach (Transform child in source.transform.children.Where(t => !t.destroyed))
				copyTree(child.gameObject, g.transform, map, made);
			return g;
		}

		static bool isEngineType(Type t) { return t.Namespace != null && t.Namespace.StartsWith("UnityEngine"); }

		static bool serialized(FieldInfo f, bool engineType)
		{
			if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsLiteral || f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType))
				return false;
			return engineType || f.IsPublic || f.IsDefined(typeof(SerializeField), false);
		}

		static void copyFields(object from, object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != null && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
			{
				bool engineType = isEngineType(t);
				foreach (FieldInfo f in t.GetFields(fieldFlags))
					if (serialized(f, engineType))
						set(f, to, cloneValue(f.FieldType, f.GetValue(from), map, engineType, 0));
			}
		}

		// A value that the engine does not serialize: the copy keeps what its constructor gave it.
		static readonly object notSerialized = new object();

		static void set(FieldInfo f, object to, object value)
		{
			if (value != notSerialized)
				f.SetValue(to, value);
		}

		static object cloneValue(Type type, object value, Dictionary<Object, Object> map, bool engineType, int depth)
		{
			if (value == null || value is string || type.IsPrimitive || type.IsEnum)
				return value;
			Object o = value as Object;
			if (o != null)
			{
				Object mapped;
				return map.TryGetValue(o, out mapped) ? mapped : o;
			}
			if (depth > 7)
				return null;
			Array array = value as Array;
			if (array != null)
			{
				Type element = type.GetElementType() ?? typeof(object);
				Array copy = Array.CreateInstance(element, array.Length);
				for (int i = 0; i < array.Length; ++i)
					copy.SetValue(cloneValue(element, array.GetValue(i), map, engineType, depth + 1), i);
				return copy;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				Type element = type.GetGenericArguments()[0];
				IList copy = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)value)
					copy.Add(cloneValue(element, item, map, engineType, depth + 1));
				return copy;
			}
			IDictionary dictionary = value as IDictionary;
			if (dictionary != null && engineType)
			{
				IDictionary copy = (IDictionary)Activator.CreateInstance(value.GetType());
				foreach (DictionaryEntry e in dictionary)
					copy[e.Key] = cloneValue(typeof(object), e.Value, map, engineType, depth + 1);
				return copy;
			}
			Type actual = value.GetType();
			// A struct of the game's own is copied field by field here whether or not it is marked
			// [Serializable], while Unity copies such a struct only when it is marked.
			if (actual.IsValueType || engineType || actual.IsDefined(typeof(SerializableAttribute), false))
			{
				if (actual.IsValueType && isEngineType(actual))
					return value;
				object copy = Activator.CreateInstance(actual, true);
				for (Type t = actual; t != null && t != typeof(object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(fieldFlags))
						if (serialized(f, engineType || isEngineType(t)))
							set(f, copy, cloneValue(f.FieldType, f.GetValue(value), map, engineType, depth + 1));
				return copy;
			}
			return notSerialized;
		}
	}
}
