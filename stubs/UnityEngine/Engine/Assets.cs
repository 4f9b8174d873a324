// Stand-in for UnityEngine.Texture, Texture2D, TextureFormat, TextAsset, AudioClip, Font and Material: blank assets with a name.
namespace UnityEngine
{
	public enum TextureFormat
	{
		ARGB32 = 5,
		DXT1 = 10,
		DXT5 = 12,
	}

	public class Texture : Object
	{
		internal int m_Width;
		internal int m_Height;

		internal int width
		{
			get { return m_Width; }
		}

		internal int height
		{
			get { return m_Height; }
		}
	}

	public class Texture2D : Texture
	{
		/// <summary>
		/// The format and mipmap arguments are ignored and only the size is kept, unlike Unity,
		/// which builds the texture with them.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			m_Width = width;
			m_Height = height;
		}

		internal Texture2D(string name, int width, int height)
		{
			this.name = name;
			m_Width = width;
			m_Height = height;
		}
	}

	public class TextAsset : Object
	{
		private readonly string m_Text;

		internal TextAsset(string name, string text)
		{
			this.name = name;
			m_Text = text ?? string.Empty;
		}

		public string text
		{
			get { return m_Text; }
		}
	}

	// A blank sound of a fixed length.
	public class AudioClip : Object
	{
		internal const float BlankLength = 1f;

		internal AudioClip(string name)
		{
			this.name = name;
		}

		public float length
		{
			get { return BlankLength; }
		}

		public bool isReadyToPlay
		{
			get { return true; }
		}
	}

	public class Font : Object
	{
		internal Font()
		{
		}
	}

	public class Material : Object
	{
		internal Material()
		{
		}
	}
}
