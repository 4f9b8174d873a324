// Stand-in for UnityEngine.AudioSource: silent; a clip "plays" for its length of real time (forever when looping).
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		private double m_Start;
		private bool m_Playing;
		private float m_Volume = 1f;
		private float m_Pitch = 1f;

		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool mute { get; set; }

		public float volume
		{
			get { return m_Volume; }
			set { m_Volume = value < 0f ? 0f : value > 1f ? 1f : value; }
		}

		public float pitch
		{
			get { return m_Pitch; }
			set { m_Pitch = value; }
		}

		public void Play()
		{
			m_Playing = clip != null;
			m_Start = Loop.s_RealTime;
		}

		public void Stop()
		{
			m_Playing = false;
		}

		// Fire and forget: does not change isPlaying.
		public void PlayOneShot(AudioClip clip)
		{
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
		}

		public bool isPlaying
		{
			get
			{
				if(!m_Playing || clip == null)
					return false;
				return loop || Loop.s_RealTime - m_Start < clip.length - 1e-6;
			}
		}
	}
}
