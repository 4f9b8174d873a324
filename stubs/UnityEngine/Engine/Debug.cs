// Stand-in for UnityEngine.Debug: log lines go to Host.Log (standard error by default).
namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			Host.Log(message == null ? "Null" : message.ToString());
		}
	}
}
