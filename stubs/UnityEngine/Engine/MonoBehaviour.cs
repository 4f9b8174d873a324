// Stand-in for UnityEngine.MonoBehaviour: a script component that receives the engine's messages (found by name) and runs coroutines.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken;
		internal bool m_Started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Loop.StartCoroutine(this, routine, null);
		}

		// Starts the parameterless IEnumerator method of that name (any visibility); only these can be stopped by name.
		public Coroutine StartCoroutine(string methodName)
		{
			return Loop.StartCoroutine(this, methodName);
		}

		public void StopCoroutine(string methodName)
		{
			Loop.StopCoroutines(this, methodName);
		}

		public void StopAllCoroutines()
		{
			Loop.StopCoroutines(this, null);
		}
	}
}
