// Stand-in for UnityEngine.Application: scene loads at the end of the frame; opening a URL or quitting prints a line.
using System;

namespace UnityEngine
{
	public static class Application
	{
		// At the end of this frame: every object not kept with DontDestroyOnLoad is destroyed and the scene registered under that name is built.
		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			Loop.s_PendingLoad = levelName;
			return new AsyncOperation();
		}

		public static void OpenURL(string url)
		{
			Console.Out.WriteLine("OpenURL: " + url);
		}

		public static void Quit()
		{
			Console.Out.WriteLine("Quit");
			Host.QuitRequested = true;
		}
	}
}
