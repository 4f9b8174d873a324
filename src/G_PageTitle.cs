/*
 * A page title bar that starts hidden. ShowTitle sets the text from a string ID and shows it;
 * HideTitle hides it.
 */
using UnityEngine;

public class G_PageTitle : MonoBehaviour {
	
	public UILabel Lb_Title;
	// Use this for initialization
	void Start () {
		HideTitle();
	}
	
	public void ShowTitle(int iStrID)
	{
		ToolKit.SetStrByID(iStrID, Lb_Title);
		this.gameObject.SetActive(true);
	}
	
	public void HideTitle()
	{
		this.gameObject.SetActive(false);
	}
}
