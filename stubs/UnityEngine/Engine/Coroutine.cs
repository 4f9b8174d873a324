// Stand-in for UnityEngine.Coroutine, YieldInstruction, WaitForSeconds, WaitForEndOfFrame, WaitForFixedUpdate and AsyncOperation.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal enum Wait { None, NextFrame, Seconds, EndOfFrame, FixedUpdate, Child }

		internal readonly MonoBehaviour m_Owner;
		internal readonly IEnumerator m_Routine;
		internal readonly string m_Name;
		internal bool m_Done;
		internal Wait m_Wait;
		internal double m_Until;			// scaled time, for Seconds
		internal int m_Frame;				// frame of the last yield
		internal int m_FixedStep;			// fixed step count at the last yield
		internal readonly List<Coroutine> m_Waiters = new List<Coroutine>();

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			m_Owner = owner;
			m_Routine = routine;
			m_Name = name;
		}
	}

	// Waits in scaled time: at timeScale 0 it never ends.
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;

		public WaitForSeconds(float seconds)
		{
			m_Seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	// Waits for the next fixed step: stalls while timeScale is 0.
	public sealed class WaitForFixedUpdate : YieldInstruction
	{
	}

	// Scene loads and asset unloads here complete within the frame, so nothing waits on one.
	public class AsyncOperation : YieldInstruction
	{
	}
}
