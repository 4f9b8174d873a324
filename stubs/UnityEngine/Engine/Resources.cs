// Stand-in for UnityEngine.Resources: text files under Host.ResourcesRoot as TextAssets, every other path a placeholder prefab.
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		// "<path>.txt" gives a TextAsset; any other path the placeholder prefab for that path (a template: instantiate it).
		public static Object Load(string path)
		{
			string file = FindFile(path + ".txt");
			if(file != null)
				return new TextAsset(Placeholders.LastPart(path), File.ReadAllText(file));
			return Placeholders.Template(path);
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			return new AsyncOperation();
		}

		// The file under the Resources folder, or under a Resources folder inside it.
		internal static string FindFile(string relative)
		{
			string root = Host.ResourcesRoot ?? string.Empty;
			string a = Path.Combine(root, relative);
			if(File.Exists(a))
				return a;
			string b = Path.Combine(root, "Resources", relative);
			if(File.Exists(b))
				return b;
			return null;
		}
	}
}
