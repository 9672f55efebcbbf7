// Stand-in for the Unity engine (UnityEngine): scripts, their coroutines and delayed calls.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		// Runs the routine up to its first yield now, then on later frames.
		public Coroutine StartCoroutine(IEnumerator routine) { return Player.StartRoutine(this, routine, null); }

		/// <summary>
		/// A name with no such method throws here; Unity logs an error instead.
		/// </summary>
		public Coroutine StartCoroutine(string methodName)
		{
			return Player.StartRoutine(this, (IEnumerator)Player.Method(GetType(), methodName).Invoke(this, null), methodName);
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine r in Player.routines)
				if (r.owner == this && r.name == methodName) r.done = true;
		}

		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine r in Player.routines)
				if (r.owner == this && r.routine == routine) r.done = true;
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine r in Player.routines)
				if (r.owner == this) r.done = true;
		}

		public void Invoke(string methodName, float time)
		{
			Player.invokes.Add(new Player.Invocation { owner = this, name = methodName, due = Player.now + time });
		}

		public void CancelInvoke() { Player.invokes.RemoveAll(i => i.owner == this); }
		public void CancelInvoke(string methodName) { Player.invokes.RemoveAll(i => i.owner == this && i.name == methodName); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string name;
		internal int frame;
		internal double until = -1;
		internal bool endOfFrame, done;
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame : YieldInstruction { }
}
