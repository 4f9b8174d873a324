// Stand-in for NGUI's UIInput, UISlider, UIGrid, UIDragObject, UISpriteAnimation and UIPlaySound: plain state holders; UIGrid lays out its active children, UIDragObject moves its target with a drag.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	private string m_Value = string.Empty;

	// What was typed (Host.Type sets it).
	public string value
	{
		get { return m_Value; }
		set { m_Value = value ?? string.Empty; }
	}
}

public class UISlider : MonoBehaviour
{
	private float m_Value = 1f;

	public float value
	{
		get { return m_Value; }
		set { m_Value = UIWidget.Clamp01(value); }
	}
}

public class UIGrid : MonoBehaviour
{
	private float m_CellWidth = 200f;

	public float cellWidth
	{
		get { return m_CellWidth; }
		set { m_CellWidth = value; }
	}

	// The active children in a row, one cell apart, in child order; inactive ones are skipped.
	public void Reposition()
	{
		int index = 0;
		foreach(Transform child in transform.m_Children.ToArray())
		{
			if(!child.gameObject.activeSelf)
				continue;
			child.localPosition = new Vector3(index * m_CellWidth, 0f, child.localPosition.z);
			index++;
		}
	}
}

public class UIDragObject : MonoBehaviour
{
	public Transform target;
	public bool restrictWithinPanel;

	// A press stops the target's spring, as NGUI's does.
	private void OnPress(bool pressed)
	{
		SpringPosition sp = pressed && target != null ? target.GetComponent<SpringPosition>() : null;
		if(sp != null)
			sp.enabled = false;
	}

	// The target follows the touch, as far as it moved on the camera's plane.
	private void OnDrag(Vector2 delta)
	{
		Camera cam = UICamera.currentCamera;
		if(target != null && cam != null)
			target.position += cam.transform.rotation * new Vector3(delta.x, delta.y, 0f) * (1f / cam.PixelsPerUnit);
	}
}

public class UISpriteAnimation : MonoBehaviour
{
	internal int m_Frame;

	// Starts the frames over.
	public void Reset()
	{
		m_Frame = 0;
	}
}

public class UIPlaySound : MonoBehaviour
{
	public AudioClip audioClip;
}
