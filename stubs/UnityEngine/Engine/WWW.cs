// Stand-in for UnityEngine.WWW and AssetBundle: nothing is downloaded; a bundle gives placeholder assets named as asked.
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;

namespace UnityEngine
{
	// Done as soon as it is made: a coroutine that yields one goes on next frame.
	public class WWW
	{
		private readonly string m_Url;
		private readonly AssetBundle m_Bundle;

		public WWW(string url)
		{
			m_Url = url ?? string.Empty;
		}

		private WWW(string url, AssetBundle bundle)
		{
			m_Url = url ?? string.Empty;
			m_Bundle = bundle;
		}

		internal string url
		{
			get { return m_Url; }
		}

		public AssetBundle assetBundle
		{
			get { return m_Bundle; }
		}

		// Picture downloads: the texture stays blank.
		public void LoadImageIntoTexture(Texture2D tex)
		{
		}

		public static WWW LoadFromCacheOrDownload(string url, int version)
		{
			return new WWW(url, new AssetBundle(BundleName(url)));
		}

		// Form-style escaping: spaces become '+', other reserved bytes %xx.
		public static string EscapeURL(string s, Encoding e)
		{
			return HttpUtility.UrlEncode(s ?? string.Empty, e ?? Encoding.UTF8);
		}

		// The file name of the url without ".assetbundle" (".../Story/story_001.assetbundle" gives "story_001").
		private static string BundleName(string url)
		{
			string name = url ?? string.Empty;
			int q = name.IndexOf('?');
			if(q >= 0)
				name = name.Substring(0, q);
			name = Placeholders.LastPart(name);
			if(name.EndsWith(".assetbundle", StringComparison.OrdinalIgnoreCase))
				name = name.Substring(0, name.Length - ".assetbundle".Length);
			return name;
		}
	}

	public class AssetBundle : Object
	{
		internal static readonly Dictionary<string, string[]> s_Names = new Dictionary<string, string[]>();

		internal AssetBundle(string bundle)
		{
			name = bundle;
		}

		// The placeholder prefab registered under "<bundle>".
		public Object mainAsset
		{
			get { return Placeholders.Template(name); }
		}

		// The placeholder prefab registered under "<bundle>/<name>".
		public Object Load(string name)
		{
			return Placeholders.Template(this.name + "/" + name);
		}

		public Object Load(string name, Type type)
		{
			if(type == null || type == typeof(GameObject) || type == typeof(Object))
				return Load(name);
			if(type == typeof(Texture2D) || type == typeof(Texture))
				return new Texture2D(name, 1, 1);
			if(type == typeof(AudioClip))
				return new AudioClip(name);
			if(type == typeof(TextAsset))
				return new TextAsset(name, string.Empty);
			if(typeof(Object).IsAssignableFrom(type) && !typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
			{
				Object asset = (Object)Activator.CreateInstance(type, true);
				asset.name = name;
				return asset;
			}
			return null;
		}

		// One asset of that type for each name registered with Host.RegisterBundleAssets for this bundle.
		public Object[] LoadAll(Type type)
		{
			string[] names;
			if(!s_Names.TryGetValue(name, out names))
				return new Object[0];
			List<Object> assets = new List<Object>();
			foreach(string n in names)
			{
				Object asset = Load(n, type);
				if(asset != null)
					assets.Add(asset);
			}
			return assets.ToArray();
		}

		public void Unload(bool unloadAllLoadedObjects)
		{
		}
	}
}
