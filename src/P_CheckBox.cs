/*
 * Fills a yes/no dialog's labels from localized strings, either for quitting or for buying energy,
 * and attaches the matching action component to the OK button.
 */
using UnityEngine;

public class P_CheckBox : MonoBehaviour {
	
	public UILabel pLbTitle;
	public UILabel pLbSrc;
	
	public GameObject ObjOK;
	public UILabel pLbOK;
	public UILabel pLbNo;
	
	public void CheckQuit()
	{
		ToolKit.SetStrByID(560,pLbTitle);
		ToolKit.SetStrByID(561,pLbSrc);
		ToolKit.SetStrByID(8,pLbOK);
		ToolKit.SetStrByID(9,pLbNo);
		// One handler, however often the dialog is shown again.
		if(!ObjOK.GetComponent<Btn_QuitGame>())
			ObjOK.AddComponent<Btn_QuitGame>();
	}
	
	public void CheckBuyEngry()
	{
		ToolKit.SetStrByID(582,pLbTitle);
		ToolKit.SetStrByID(583,pLbSrc);
		// The localized text is a format string whose {0} receives the diamond cost of item 21.
		pLbSrc.text = string.Format(pLbSrc.text,DBFData.m_DBFItem.GetDiamond(21));
		ToolKit.SetStrByID(8,pLbOK);
		ToolKit.SetStrByID(9,pLbNo);
		if(!ObjOK.GetComponent<Btn_SendBuyEngry>())
			ObjOK.AddComponent<Btn_SendBuyEngry>();
	}
}
