// Stand-in for UnityEngine.Animation (legacy) and Animator: every clip is blank and lasts a fixed time of scaled time.
namespace UnityEngine
{
	public class Animation : Behaviour
	{
		internal const float ClipLength = 0.5f;

		private string m_Clip;
		private double m_Start;
		private bool m_Playing;

		public bool Play()
		{
			return Play(string.Empty);
		}

		public bool Play(string animation)
		{
			if(!Loop.IsActive(gameObject))
				return false;
			m_Clip = animation ?? string.Empty;
			m_Start = Loop.s_Time;
			m_Playing = true;
			return true;
		}

		public void Stop()
		{
			m_Playing = false;
		}

		public bool isPlaying
		{
			get { return m_Playing && Loop.IsActive(gameObject) && Loop.s_Time - m_Start < ClipLength - 1e-6; }
		}

		public bool IsPlaying(string name)
		{
			return isPlaying && m_Clip == name;
		}
	}

	public class Animator : Behaviour
	{
		internal string m_State;

		public void Play(string stateName)
		{
			m_State = stateName;
		}
	}
}
