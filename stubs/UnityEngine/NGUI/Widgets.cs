// Stand-in for NGUI's UIWidget, UILabel, UISprite, UITexture and UIPanel: they hold what would be drawn (colour, text, sprite name, size), nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	private Color m_Color = Color.white;
	private int m_Width = 100;
	private int m_Height = 100;

	public Color color
	{
		get { return m_Color; }
		set { m_Color = value; }
	}

	public float alpha
	{
		get { return m_Color.a; }
		set { m_Color.a = Clamp01(value); }
	}

	public int width
	{
		get { return m_Width; }
		set { m_Width = value; }
	}

	public int height
	{
		get { return m_Height; }
		set { m_Height = value; }
	}

	public int depth { get; set; }

	public virtual Material material { get; set; }

	// Sizes the widget to its content (a texture's pixel size).
	public virtual void MakePixelPerfect()
	{
	}

	internal static float Clamp01(float v)
	{
		return v < 0f ? 0f : v > 1f ? 1f : v;
	}
}

public class UILabel : UIWidget
{
	private string m_Text = string.Empty;

	// Authored label text is often a format template; a placeholder label starts empty.
	public string text
	{
		get { return m_Text; }
		set { m_Text = value ?? string.Empty; }
	}

	public Font trueTypeFont { get; set; }

	public Color effectColor { get; set; }
}

public class UISprite : UIWidget
{
	private string m_SpriteName = string.Empty;
	private float m_FillAmount = 1f;

	public string spriteName
	{
		get { return m_SpriteName; }
		set { m_SpriteName = value ?? string.Empty; }
	}

	public float fillAmount
	{
		get { return m_FillAmount; }
		set { m_FillAmount = Clamp01(value); }
	}
}

public class UITexture : UIWidget
{
	public Texture mainTexture { get; set; }

	public override void MakePixelPerfect()
	{
		Texture tex = mainTexture;
		if(tex != null && tex.width > 0 && tex.height > 0)
		{
			width = tex.width;
			height = tex.height;
		}
	}
}

public class UIPanel : MonoBehaviour
{
	private float m_Alpha = 1f;

	public float alpha
	{
		get { return m_Alpha; }
		set { m_Alpha = UIWidget.Clamp01(value); }
	}

	public int depth { get; set; }
}
