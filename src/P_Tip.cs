/*
 * Tip dialog with a fixed title and a half-transparent backdrop. Its text comes from a string ID,
 * optionally followed by a result code, or from a raw string.
 */
using UnityEngine;

public class P_Tip : MonoBehaviour 
{

	public UILabel pLbTitle;
	public UILabel pLbSrc;
	public UISprite pSBg;	
	
	void Start () 
	{	
		pSBg.alpha = 0.5f;
		ToolKit.SetStrByID(386,pLbTitle);
	}

	public void TipError(int iResultID, int iStrID)
	{
		ToolKit.SetStrByID(iStrID,pLbSrc);
		// For example, result 5 appends " <5>" to the looked-up text.
		pLbSrc.text = pLbSrc.text +" <"+ iResultID+">";
	}
		
	public void TipStrID(int iStrID)
	{
		ToolKit.SetStrByID(iStrID,pLbSrc);
	}

	public void TipStr(string Str)
	{
		pLbSrc.text = Str;
	}
}
