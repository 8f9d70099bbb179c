// Stand-in for the engine's coroutines (UnityEngine): nested IEnumerators, WaitForSeconds on scaled time,
// WaitForEndOfFrame, waiting on another Coroutine, WWW or AsyncOperation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float _seconds) { seconds = _seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }
	/// <summary>
	/// A coroutine that yields this resumes on the next frame, after Update, in this stub; Unity
	/// resumes it after the next FixedUpdate.
	/// </summary>
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		/// <summary>
		/// Progress here is 0 until isDone and then 1, while Unity's rises gradually as the
		/// operation runs.
		/// </summary>
		public float progress { get { return isDone ? 1 : 0; } }
		public bool allowSceneActivation = true;
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator root;
		internal string methodName;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waitingFor;
		internal float resumeTime;
		internal int resumeFrame;
		internal bool done;
	}

	internal static class Coroutines
	{
		static readonly List<Coroutine> all = new List<Coroutine>();

		internal static void clear() { all.Clear(); }

		internal static Coroutine start(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, root = routine };
			if (routine == null)
			{
				c.done = true;
				return c;
			}
			if (!owner.gameObject.activeInHierarchy || owner.destroyed)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				c.done = true;
				return c;
			}
			c.methodName = methodOf(routine);
			c.stack.Push(routine);
			all.Add(c);
			advance(c);
			return c;
		}

		// The compiler names an iterator's class after its method: <name>d__N.
		static string methodOf(IEnumerator routine)
		{
			string n = routine.GetType().Name;
			int a = n.IndexOf('<'), b = n.IndexOf('>');
			return a >= 0 && b > a ? n.Substring(a + 1, b - a - 1) : n;
		}

		internal static void stop(MonoBehaviour owner, Func<Coroutine, bool> which)
		{
			foreach (Coroutine c in all.Where(c => c.owner == owner && which(c)).ToList())
			{
				c.done = true;
				all.Remove(c);
			}
		}

		static void advance(Coroutine c)
		{
			while (c.stack.Count > 0 && !c.done)
			{
				IEnumerator e = c.stack.Peek();
				bool more;
				try
				{
					more = e.MoveNext();
				}
				catch (Exception ex)
				{
					Debug.LogException(ex);
					break;
				}
				if (c.done)
					return;
				if (!more)
				{
					c.stack.Pop();
					continue;
				}
				object y = e.Current;
				if (y is IEnumerator)
				{
					c.stack.Push((IEnumerator)y);
					continue;
				}
				c.waitingFor = y;
				c.resumeFrame = Time.frameCount + 1;
				if (y is WaitForSeconds)
					c.resumeTime = Time.time + ((WaitForSeconds)y).seconds;
				return;
			}
			c.done = true;
			all.Remove(c);
		}

		static bool ready(Coroutine c, bool endOfFrame)
		{
			object w = c.waitingFor;
			if (w is WaitForEndOfFrame)
				return endOfFrame;
			if (endOfFrame)
				return false;
			if (w is WaitForSeconds)
				return Time.time >= c.resumeTime;
			if (w is Coroutine)
				return ((Coroutine)w).done;
			if (w is WWW)
				return ((WWW)w).isDone;
			if (w is AsyncOperation)
				return ((AsyncOperation)w).isDone;
			return Time.frameCount >= c.resumeFrame;
		}

		internal static void tick(bool endOfFrame)
		{
			foreach (Coroutine c in all.ToList())
			{
				if (c.done || !all.Contains(c))
					continue;
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy)
				{
					c.done = true;
					all.Remove(c);
					continue;
				}
				if (ready(c, endOfFrame))
					advance(c);
			}
		}
	}
}
