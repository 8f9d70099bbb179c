// Stand-in for iTween: tweens of position, rotation, scale and plain values, each a component on the target that runs
// over the engine's time and removes itself at the end.
// Arguments come in a Hashtable whose keys are read without regard to case (numbers become floats): position/x/y/z/
// scale/rotation/amount, time, delay, easetype (default easeOutExpo; elastic overshoots and settles), looptype, islocal,
// ignoretimescale, name, from/to (ValueTo), onupdate, oncomplete, oncompleteparams, oncompletetarget. Callbacks are sent with SendMessage (no receiver needed): onupdate
// each frame (with the value for ValueTo), oncomplete once when a tween that does not loop ends.
// A new tween of the same kind on an object stops the old one. Punch and shake move the object by an offset that they
// take away again when they end or are stopped, so the object returns to where it was. Stop(go, s) stops the tweens
// named s and those whose kind ("move", "scale", "value", "punchscale", ...) begins with s.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutQuad, easeOutExpo, easeInBack, easeOutBack, easeInOutBack, elastic }
	public enum LoopType { none, loop, pingPong }

	enum Kind { moveTo, moveBy, rotateTo, rotateAdd, scaleTo, value, punchScale, punchRotation, shakePosition, shakeRotation }

	Kind kind;
	Hashtable args;
	string tweenName;
	float time = 1, delay, waited, elapsed;
	EaseType ease = EaseType.easeOutExpo;
	LoopType loop;
	bool isLocal, ignoreTimeScale, begun, backwards, stopped;
	Vector3 start, end, offset;
	float applied;

	// --- the calls ---

	public static void MoveTo(GameObject target, Hashtable args) { launch(target, Kind.moveTo, args); }
	public static void MoveBy(GameObject target, Hashtable args) { launch(target, Kind.moveBy, args); }
	public static void RotateTo(GameObject target, Hashtable args) { launch(target, Kind.rotateTo, args); }
	public static void RotateAdd(GameObject target, Hashtable args) { launch(target, Kind.rotateAdd, args); }
	public static void ScaleTo(GameObject target, Hashtable args) { launch(target, Kind.scaleTo, args); }
	public static void ValueTo(GameObject target, Hashtable args) { launch(target, Kind.value, args); }
	public static void PunchScale(GameObject target, Hashtable args) { launch(target, Kind.punchScale, args); }
	public static void PunchRotation(GameObject target, Hashtable args) { launch(target, Kind.punchRotation, args); }
	public static void PunchScale(GameObject target, Vector3 amount, float time) { launch(target, Kind.punchScale, amountArgs(amount, time)); }
	public static void ShakePosition(GameObject target, Vector3 amount, float time) { launch(target, Kind.shakePosition, amountArgs(amount, time)); }
	public static void ShakeRotation(GameObject target, Vector3 amount, float time) { launch(target, Kind.shakeRotation, amountArgs(amount, time)); }

	public static void Stop(GameObject target)
	{
		if (target == null)
			return;
		foreach (iTween t in target.GetComponents<iTween>())
			t.stop();
	}

	public static void Stop(GameObject target, string name)
	{
		if (target == null)
			return;
		foreach (iTween t in target.GetComponents<iTween>())
			if (t.tweenName == name || t.kind.ToString().ToLowerInvariant().StartsWith(name.ToLowerInvariant()))
				t.stop();
	}

	static Hashtable amountArgs(Vector3 amount, float time)
	{
		Hashtable h = new Hashtable();
		h["amount"] = amount;
		h["time"] = time;
		return h;
	}

	static void launch(GameObject target, Kind kind, Hashtable given)
	{
		if (target == null)
			return;
		Hashtable clean = new Hashtable();
		foreach (DictionaryEntry e in given)
		{
			object v = e.Value;
			if (v is int || v is double || v is long)
				v = System.Convert.ToSingle(v);
			clean[e.Key.ToString().ToLowerInvariant()] = v;
		}
		foreach (iTween old in target.GetComponents<iTween>())
			if (old.kind == kind)
				old.stop();
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = clean;
		t.tweenName = clean["name"] as string;
		t.time = Mathf.Max(0, number(clean, "time", 1));
		t.delay = number(clean, "delay", 0);
		if (clean["easetype"] is EaseType)
			t.ease = (EaseType)clean["easetype"];
		if (clean["looptype"] is LoopType)
			t.loop = (LoopType)clean["looptype"];
		t.isLocal = clean["islocal"] is bool && (bool)clean["islocal"];
		t.ignoreTimeScale = clean["ignoretimescale"] is bool && (bool)clean["ignoretimescale"];
	}

	static float number(Hashtable h, string key, float fallback) { return h[key] is float ? (float)h[key] : fallback; }

	// --- running ---

	void Update()
	{
		if (stopped || args == null)
		{
			stop();
			return;
		}
		float dt = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		if (waited < delay)
		{
			waited += dt;
			if (waited < delay)
				return;
			dt = waited - delay;
			waited = delay;
		}
		if (!begun)
		{
			begun = true;
			begin();
		}
		elapsed += dt;
		float p = elapsed < time - 1e-4f ? elapsed / time : 1;
		apply(backwards ? 1 - p : p);
		send("onupdate", kind == Kind.value ? (object)(start.x + (end.x - start.x) * eased(backwards ? 1 - p : p)) : null);
		if (p < 1)
			return;
		if (loop == LoopType.loop)
		{
			elapsed = Mathf.Max(0, elapsed - time);
			restartLoop();
		}
		else if (loop == LoopType.pingPong)
		{
			elapsed = Mathf.Max(0, elapsed - time);
			backwards = !backwards;
		}
		else
		{
			stopped = true;
			Destroy(this);
			send("oncomplete", args["oncompleteparams"]);
		}
	}

	// Reads where the tween starts and ends, now that it begins.
	void begin()
	{
		Transform tr = transform;
		switch (kind)
		{
			case Kind.moveTo:
				start = isLocal ? tr.localPosition : tr.position;
				end = target(start, "position");
				break;
			case Kind.rotateTo:
				start = isLocal ? tr.localEulerAngles : tr.eulerAngles;
				end = target(start, "rotation");
				for (int i = 0; i < 3; ++i)
					end[i] = start[i] + ((end[i] - start[i]) % 360 + 540) % 360 - 180;
				break;
			case Kind.scaleTo:
				start = tr.localScale;
				end = target(start, "scale");
				break;
			case Kind.value:
				start = new Vector3(number(args, "from", 0), 0, 0);
				end = new Vector3(number(args, "to", 0), 0, 0);
				break;
			default:
				start = Vector3.zero;
				end = target(Vector3.zero, "amount");
				break;
		}
	}

	// The whole vector from a Vector3 or Transform argument, else the axes given one by one over the fallback.
	Vector3 target(Vector3 fallback, string key)
	{
		object whole = args[key];
		if (whole is Vector3)
			return (Vector3)whole;
		if (whole is Transform)
			return key == "position" ? (isLocal ? ((Transform)whole).localPosition : ((Transform)whole).position)
				: key == "rotation" ? ((Transform)whole).eulerAngles : ((Transform)whole).localScale;
		return new Vector3(number(args, "x", fallback.x), number(args, "y", fallback.y), number(args, "z", fallback.z));
	}

	void restartLoop()
	{
		applied = 0;
		if (kind == Kind.moveTo || kind == Kind.rotateTo || kind == Kind.scaleTo)
			apply(0);
	}

	// Puts the object where the tween is at progress p.
	void apply(float p)
	{
		Transform tr = transform;
		float e = eased(p);
		Vector3 now = start + (end - start) * e;
		switch (kind)
		{
			case Kind.moveTo:
				if (isLocal)
					tr.localPosition = now;
				else
					tr.position = now;
				break;
			case Kind.rotateTo:
				if (isLocal)
					tr.localEulerAngles = now;
				else
					tr.eulerAngles = now;
				break;
			case Kind.scaleTo:
				tr.localScale = now;
				break;
			case Kind.moveBy:
				tr.Translate(end * (e - applied), isLocal ? Space.Self : Space.World);
				applied = e;
				break;
			case Kind.rotateAdd:
				tr.Rotate(end * (e - applied), Space.Self);
				applied = e;
				break;
			case Kind.punchScale:
				setOffset(end * punch(p));
				break;
			case Kind.punchRotation:
				setOffset(end * punch(p));
				break;
			case Kind.shakePosition:
			case Kind.shakeRotation:
				float left = 1 - p;
				setOffset(p >= 1 ? Vector3.zero : Vector3.Scale(end, new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), Random.Range(-1f, 1f))) * left);
				break;
		}
	}

	// Replaces the punch or shake offset applied last frame with a new one.
	void setOffset(Vector3 next)
	{
		Transform tr = transform;
		if (kind == Kind.punchScale)
			tr.localScale += next - offset;
		else if (kind == Kind.shakePosition)
		{
			if (isLocal)
				tr.localPosition += next - offset;
			else
				tr.position += next - offset;
		}
		else
			tr.localRotation = tr.localRotation * Quaternion.Inverse(Quaternion.Euler(offset)) * Quaternion.Euler(next);
		offset = next;
	}

	void stop()
	{
		stopped = true;
		if (begun && (kind == Kind.punchScale || kind == Kind.punchRotation || kind == Kind.shakePosition || kind == Kind.shakeRotation))
			setOffset(Vector3.zero);
		Destroy(this);
	}

	void send(string key, object value)
	{
		string method = args[key] as string;
		if (string.IsNullOrEmpty(method))
			return;
		GameObject to = key == "oncomplete" && args["oncompletetarget"] is GameObject ? (GameObject)args["oncompletetarget"] : gameObject;
		if (to != null)
			to.SendMessage(method, value, SendMessageOptions.DontRequireReceiver);
	}

	// --- easing ---

	// A swing that dies away: 0 at the start and at the end.
	static float punch(float p)
	{
		if (p <= 0 || p >= 1)
			return 0;
		return Mathf.Pow(2, -10 * p) * Mathf.Sin(p * 2 * Mathf.PI / 0.3f);
	}

	float eased(float p)
	{
		const float back = 1.70158f;
		switch (ease)
		{
			case EaseType.easeInOutQuad:
				return p < 0.5f ? 2 * p * p : 1 - 2 * (1 - p) * (1 - p);
			case EaseType.easeOutExpo:
				return p >= 1 ? 1 : 1 - Mathf.Pow(2, -10 * p);
			case EaseType.easeInBack:
				return p * p * ((back + 1) * p - back);
			case EaseType.easeOutBack:
				float q = p - 1;
				return 1 + q * q * ((back + 1) * q + back);
			case EaseType.easeInOutBack:
				float s = back * 1.525f;
				return p < 0.5f ? 2 * p * p * ((s + 1) * 2 * p - s) : 1 + 2 * (p - 1) * (p - 1) * ((s + 1) * 2 * (p - 1) + s);
			case EaseType.elastic:
				return p <= 0 ? 0 : p >= 1 ? 1 : 1 + Mathf.Pow(2, -10 * p) * Mathf.Sin((p - 0.075f) * 2 * Mathf.PI / 0.3f);
			default:
				return p;
		}
	}
}
