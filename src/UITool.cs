/*
 * Registers itself in StaticPoint on Awake. It instantiates prefabs loaded from Resources as NGUI
 * children, either under itself or under a given parent.
 */
using UnityEngine; 

public class UITool : MonoBehaviour
{
    public UITool()
    {
    }
 
    void Awake()
    {
        StaticPoint.pUITool = this;        
    }

    public GameObject CreatePanel(string Path)
    {
		return NGUITools.AddChild(gameObject, Resources.Load(Path) as GameObject);
    }
	
	public GameObject CreateUI(GameObject Parent, string Path)
	{
		return NGUITools.AddChild(Parent, Resources.Load(Path) as GameObject);
	}
	
	public void UIDestory()
	{	
	}
}
