// Stand-in for UnityEngine.Input and KeyCode: a key is down during the frame after Host.PressKey.
namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0,
		Escape = 27,
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Loop.s_KeysNow.Contains(key);
		}
	}
}
