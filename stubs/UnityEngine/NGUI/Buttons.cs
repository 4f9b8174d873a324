// Stand-in for NGUI's UIButton and UIImageButton: isEnabled switches the object's collider, and with it taps, and tints the widget.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	private Color m_DisabledColor = Color.grey;
	private Color m_NormalColor;
	private bool m_Tinted;

	public Color disabledColor
	{
		get { return m_DisabledColor; }
		set { m_DisabledColor = value; }
	}

	public bool isEnabled
	{
		get { return ButtonParts.IsEnabled(this); }
		set
		{
			ButtonParts.EnsureCollider(gameObject).enabled = value;
			UIWidget widget = (UIWidget)Loop.FindComponent(gameObject, typeof(UIWidget));
			if(widget == null)
				return;
			if(!value)
			{
				if(!m_Tinted)
					m_NormalColor = widget.color;
				m_Tinted = true;
				widget.color = m_DisabledColor;
			}
			else if(m_Tinted)
			{
				m_Tinted = false;
				widget.color = m_NormalColor;
			}
		}
	}

	private void Awake()
	{
		ButtonParts.EnsureCollider(gameObject);
	}
}

public class UIImageButton : MonoBehaviour
{
	public bool isEnabled
	{
		get { return ButtonParts.IsEnabled(this); }
		set { ButtonParts.EnsureCollider(gameObject).enabled = value; }
	}

	private void Awake()
	{
		ButtonParts.EnsureCollider(gameObject);
	}
}

internal static class ButtonParts
{
	// Off when the button component is disabled or the collider is off.
	internal static bool IsEnabled(MonoBehaviour button)
	{
		if(!button.enabled)
			return false;
		Collider col = (Collider)Loop.FindComponent(button.gameObject, typeof(Collider));
		return col == null || col.enabled;
	}

	// A button takes taps through its collider.
	internal static Collider EnsureCollider(GameObject go)
	{
		Collider col = (Collider)Loop.FindComponent(go, typeof(Collider));
		if(col == null)
			col = (Collider)Loop.AddComponent(go, typeof(Collider));
		return col;
	}
}
