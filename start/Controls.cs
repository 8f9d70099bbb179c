// The start's player: presses NGUI controls as NGUI's camera would, feeds touches, and prints what is on screen.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Controls
{
	/// <summary>
	/// The path is joined from the root with "/", with no leading slash, for example "NGUI
	/// Root/RoomPacks/Button", which is the form GameObject.Find and click take.
	/// </summary>
	public static string path(Transform t) { return t.parent == null ? t.name : path(t.parent) + "/" + t.name; }

	public static string click(string controlPath)
	{
		GameObject control = GameObject.Find(controlPath);
		if (control == null)
			return "no active control at " + controlPath + "\n";
		control.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		// One frame runs between press and release so the control can react to the press. If that
		// frame destroys the control, Unity's null check then reads true and the release and click
		// are skipped.
		Engine.frame();
		if (control == null)
			return "";
		control.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		control.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		Engine.frame();
		return "";
	}

	// A touch that goes down and up; an NGUI control under it is pressed as NGUI's camera would press it.
	public static void tap(float x, float y)
	{
		GameObject control = nguiControlAt(x, y);
		// Finger 0 is fed to the game's touch input while NGUI's messages go straight to the
		// control, so both the game's touch loop and the control see the same tap.
		Input.feedTouch(0, new Vector2(x, y), TouchPhase.Began);
		if (control != null)
			control.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		Engine.frame();
		Input.feedTouch(0, new Vector2(x, y), TouchPhase.Ended);
		if (control != null)
		{
			control.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			control.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		}
		Engine.frame();
	}

	// The NGUI control under a screen point: the nearest collider on the layers of NGUI's camera.
	static GameObject nguiControlAt(float x, float y)
	{
		GameObject cam = GameObject.Find("NGUI Root/Camera");
		RaycastHit hit;
		// The ray has no distance limit. The nearest collider on the camera's layers gets the
		// messages even when it has no handler, because they are sent with DontRequireReceiver.
		if (cam == null || !Physics.Raycast(cam.GetComponent<Camera>().ScreenPointToRay(new Vector3(x, y, 0)), out hit, float.MaxValue, cam.GetComponent<Camera>().cullingMask))
			return null;
		return hit.collider.gameObject;
	}

	public static void drag(float x1, float y1, float x2, float y2, float seconds)
	{
		// For example, 0.5 seconds at a frame step of 1/30 gives 15 Moved frames. The minimum of 1
		// lets a zero-second drag still move, and the last step lands exactly on x2, y2.
		int frames = Mathf.Max(1, Mathf.RoundToInt(seconds / Time.frameStep));
		Input.feedTouch(0, new Vector2(x1, y1), TouchPhase.Began);
		Engine.frame();
		for (int i = 1; i <= frames; ++i)
		{
			Input.feedTouch(0, Vector2.Lerp(new Vector2(x1, y1), new Vector2(x2, y2), (float)i / frames), TouchPhase.Moved);
			Engine.frame();
		}
		Input.feedTouch(0, new Vector2(x2, y2), TouchPhase.Ended);
		Engine.frame();
	}

	public static string show()
	{
		var b = new StringBuilder();
		b.Append("state: ").Append(Lantalin.instance != null ? Lantalin.instance.state.ToString() : "none").Append('\n');
		b.Append("coins: ").Append(SaveManager.loadValueLong(DataKeys.COINS)).Append('\n');
		b.Append("saved:");
		foreach (KeyValuePair<string, string> kv in PlayerPrefs.all)
			b.Append(' ').Append(kv.Key).Append('=').Append(kv.Value);
		b.Append('\n');
		// Labels are sorted by path and texts by their text, so repeated runs print the same lines
		// in the same order.
		foreach (UILabel label in Object.FindObjectsOfType<UILabel>().Where(l => l.enabled).OrderBy(l => path(l.transform)))
			b.Append("label ").Append(path(label.transform)).Append(": ").Append(label.text).Append('\n');
		foreach (T2DString text in Object.FindObjectsOfType<T2DString>().Where(s => s.getText() != null).OrderBy(s => s.getText()))
			b.Append("text: ").Append(text.getText()).Append('\n');
		return b.ToString();
	}
}
