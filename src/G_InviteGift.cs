/*
 * Shows one invite reward as an item icon and a count.
 */
using UnityEngine;

public class G_InviteGift : MonoBehaviour {
	
	public UILabel LbNum;
	public UISprite SIcon;
	
	public void SetGift(int iNum, int iItemID)
	{
		SIcon.spriteName = DBFData.m_DBFItem.GetIcon(iItemID);
		LbNum.text = "" + iNum;
	}
}
