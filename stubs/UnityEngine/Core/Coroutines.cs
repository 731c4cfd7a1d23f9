// Stand-in for UnityEngine's coroutine types (Unity engine is not available here): Coroutine and the
// yield instructions a coroutine can wait on.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	/// <summary>Waits the given seconds of game time (scaled by Time.timeScale).</summary>
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;

		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	/// <summary>Waits until the end of the frame (after OnGUI).</summary>
	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	/// <summary>Waits until after the next physics step.</summary>
	public sealed class WaitForFixedUpdate : YieldInstruction
	{
	}

	/// <summary>A wait the coroutine checks each frame until keepWaiting turns false.</summary>
	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }

		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public virtual void Reset() { }
	}

	/// <summary>An operation that is already complete (nothing loads in the background here).</summary>
	public class AsyncOperation : YieldInstruction
	{
	}

	/// <summary>A running coroutine (what StartCoroutine returns; yield it to wait for its end).</summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal enum Wait { Frame, Seconds, EndOfFrame, FixedUpdate, Custom, Coroutine }

		internal readonly MonoBehaviour m_Owner;
		internal readonly IEnumerator m_Routine;
		internal readonly List<IEnumerator> m_Stack = new List<IEnumerator>();
		internal readonly List<Coroutine> m_Waiting = new List<Coroutine>();
		internal bool m_Done;
		internal bool m_Running;
		internal Wait m_Wait;
		internal int m_YieldFrame;
		internal float m_ResumeAt;
		internal CustomYieldInstruction m_Custom;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			m_Owner = owner;
			m_Routine = routine;
			m_Stack.Add(routine);
		}
	}
}
