// Stand-in for NGUI's UIButtonActivate and UIButtonMessage: a click shows or hides the target object, or calls a method by name on the target's scripts (the prefabs' open and close buttons).
using UnityEngine;

public class UIButtonActivate : MonoBehaviour
{
	public GameObject target;
	public bool state = true;

	private void OnClick()
	{
		if(target != null)
			target.SetActive(state);
	}
}

public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	// Like SendMessage: every script on the target (this object when none) that has the method.
	private void OnClick()
	{
		GameObject go = target != null ? target : gameObject;
		foreach(Component c in go.m_Components.ToArray())
		{
			MonoBehaviour mb = c as MonoBehaviour;
			System.Reflection.MethodInfo m = mb == null ? null : Loop.FindMethod(mb.GetType(), functionName, System.Type.EmptyTypes);
			if(m != null)
				Loop.Send(mb, m, null);
		}
	}
}
