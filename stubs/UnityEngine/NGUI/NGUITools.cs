// Stand-in for NGUI's NGUITools: AddChild instantiates a prefab under a parent with a reset local transform.
using UnityEngine;

public static class NGUITools
{
	// Instantiated (and awake) first, then parented with local position 0, no rotation, scale 1.
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab) as GameObject;
		if(go != null && parent != null)
			go.transform.SetParent(parent.transform, false);
		return go;
	}

	public static bool GetActive(GameObject go)
	{
		return go && Loop.IsActive(go);
	}
}
