// Stand-in for the NGUI UI kit's controls: EventDelegate, UIButton, UIInput, UIPopupList, NGUITools and Localization.
// Of the messages NGUI's camera sends to the object under a tap (OnPress(true), OnPress(false), OnClick), the controls
// act on OnClick; OnPress only changes NGUI's look, which is not kept here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

// A call to make later: a method of a script, kept by name so that Instantiate copies it (and points it at the copy
// of its script), or a callback built in code, which is not copied.
[Serializable]
public class EventDelegate
{
	[SerializeField] MonoBehaviour target;
	[SerializeField] string methodName;
	[NonSerialized] Action callback;

	public EventDelegate() { }
	public EventDelegate(Action call) { set(call); }
	public EventDelegate(MonoBehaviour _target, string _methodName)
	{
		target = _target;
		methodName = _methodName;
	}

	// A callback on a named method of a script is kept by name too; a lambda is kept as a callback only.
	void set(Action call)
	{
		callback = call;
		target = null;
		methodName = null;
		if (call != null && call.Target is MonoBehaviour && !call.Method.Name.Contains("<"))
		{
			target = (MonoBehaviour)call.Target;
			methodName = call.Method.Name;
		}
	}

	// Valid while it has something to call whose script has not been destroyed.
	public bool isValid
	{
		get
		{
			if (callback != null)
				return !(callback.Target is UnityEngine.Object) || (UnityEngine.Object)callback.Target != null;
			return target != null && !string.IsNullOrEmpty(methodName);
		}
	}

	bool calls(Action call)
	{
		if (callback != null)
			return callback.Equals(call);
		return target != null && ReferenceEquals(call.Target, target) && call.Method.Name == methodName;
	}

	public bool Execute()
	{
		if (!isValid)
			return false;
		if (callback == null)
		{
			MethodInfo m = null;
			for (Type t = target.GetType(); t != null && m == null; t = t.BaseType)
				m = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			if (m == null)
			{
				Debug.LogError("EventDelegate: " + target.GetType().Name + " has no method " + methodName + "()");
				return false;
			}
			callback = (Action)Delegate.CreateDelegate(typeof(Action), target, m);
		}
		callback();
		return true;
	}

	// Calls each valid delegate of the list, in order.
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null)
			return;
		foreach (EventDelegate d in list.ToList())
			if (d != null)
				d.Execute();
	}

	// Adds the callback unless the list already holds it.
	public static EventDelegate Add(List<EventDelegate> list, Action callback)
	{
		EventDelegate same = list.FirstOrDefault(d => d != null && d.calls(callback));
		if (same != null)
			return same;
		EventDelegate added = new EventDelegate(callback);
		list.Add(added);
		return added;
	}

	public static EventDelegate Set(List<EventDelegate> list, Action callback)
	{
		list.Clear();
		return Add(list, callback);
	}
}

// Calls its onClick delegates when tapped, while it is enabled.
public class UIButton : MonoBehaviour
{
	static UIButton current;
	public List<EventDelegate> onClick = new List<EventDelegate>();

	// A button is disabled through its collider, so that taps no longer reach it; one without a collider through itself.
	public bool isEnabled
	{
		get
		{
			Collider c = GetComponent<Collider>();
			return enabled && (c == null || c.enabled);
		}
		set
		{
			Collider c = GetComponent<Collider>();
			if (c != null)
				c.enabled = value;
			else
				enabled = value;
		}
	}

	void OnClick()
	{
		if (current != null || !isEnabled)
			return;
		current = this;
		try
		{
			EventDelegate.Execute(onClick);
		}
		finally
		{
			current = null;
		}
	}
}

// A text field: value is what was typed, shown by its label.
public class UIInput : MonoBehaviour
{
	public UILabel label;
	[SerializeField] string textValue = "";

	public string value
	{
		get { return textValue; }
		set
		{
			textValue = value ?? "";
			if (label != null)
				label.text = textValue;
		}
	}
}

// A list of choices that opens on a tap; choosing (setting value) closes it and calls onChange with current set.
public class UIPopupList : MonoBehaviour
{
	public static UIPopupList current;
	public List<string> items = new List<string>();
	public List<EventDelegate> onChange = new List<EventDelegate>();
	[SerializeField] string selected;
	[NonSerialized] public bool isOpen;

	public string value
	{
		get { return selected; }
		set
		{
			isOpen = false;
			if (value == selected)
				return;
			selected = value;
			if (selected == null)
				return;
			UIPopupList before = current;
			current = this;
			try
			{
				EventDelegate.Execute(onChange);
			}
			finally
			{
				current = before;
			}
		}
	}

	public void Clear() { items.Clear(); }

	// A click opens the list: each item is a child control that a click chooses; a second click closes it.
	void OnClick()
	{
		if (enabled)
			open(!isOpen);
	}

	internal void open(bool state)
	{
		isOpen = state;
		foreach (Transform child in transform.Cast<Transform>().Where(c => c.GetComponent<UIPopupItem>() != null).ToList())
			UnityEngine.Object.Destroy(child.gameObject);
		if (isOpen)
			foreach (string item in items)
			{
				GameObject g = new GameObject(item);
				g.transform.SetParent(transform, false);
				g.AddComponent<UILabel>().text = item;
				g.AddComponent<UIPopupItem>().list = this;
			}
	}
}

public class UIPopupItem : MonoBehaviour
{
	[NonSerialized] public UIPopupList list;

	void OnClick()
	{
		list.value = name;
		list.open(false);
	}
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		if (go != null)
			go.SetActive(state);
	}
}

// Languages read from the TextAsset "Localization", each a dictionary of key to text. The chosen language is kept in
// the player's preferences under "Language"; with no languages any name is accepted and Get returns the key.
public static class Localization
{
	const string prefsKey = "Language";
	public static readonly Dictionary<string, Dictionary<string, string>> dictionary = new Dictionary<string, Dictionary<string, string>>();

	public static string[] knownLanguages { get { load(); return dictionary.Keys.ToArray(); } }

	// The languages of the TextAsset "Localization": a header "KEY,<language>,..." and a line "<key>,<text>,..." a key.
	static void load()
	{
		TextAsset asset = dictionary.Count > 0 ? null : Resources.Load<TextAsset>("Localization");
		if (asset == null || string.IsNullOrEmpty(asset.text))
			return;
		string[][] rows = asset.text.Split('\n').Where(l => l.Trim() != "").Select(l => l.TrimEnd('\r').Split(',')).ToArray();
		for (int c = 1; c < rows[0].Length; ++c)
			dictionary[rows[0][c]] = rows.Skip(1).Where(r => r.Length > c).ToDictionary(r => r[0], r => r[c]);
	}

	public static string language
	{
		get
		{
			load();
			string saved = PlayerPrefs.GetString(prefsKey, "");
			if (saved != "" && (dictionary.Count == 0 || dictionary.ContainsKey(saved)))
				return saved;
			return dictionary.Count > 0 ? dictionary.Keys.First() : "English";
		}
		set
		{
			if (string.IsNullOrEmpty(value) || dictionary.Count > 0 && !dictionary.ContainsKey(value))
				return;
			PlayerPrefs.SetString(prefsKey, value);
		}
	}

	public static string Get(string key)
	{
		Dictionary<string, string> words;
		string text;
		if (dictionary.TryGetValue(language, out words) && words.TryGetValue(key, out text))
			return text;
		return key;
	}
}
