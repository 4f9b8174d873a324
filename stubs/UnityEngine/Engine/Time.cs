// Stand-in for UnityEngine.Time: a simulated clock advanced by the stand-in's frame loop, so runs repeat.
namespace UnityEngine
{
	// Not static: the game declares a field of this type.
	public class Time
	{
		// Scaled seconds since the start (or the last Host.Reset).
		public static float time
		{
			get { return (float)Loop.s_Time; }
		}

		// 0 pauses scaled time, FixedUpdate and WaitForFixedUpdate; Update still runs every frame.
		public static float timeScale
		{
			get { return Loop.s_TimeScale; }
			set { Loop.s_TimeScale = value < 0f ? 0f : value; }
		}
	}
}
