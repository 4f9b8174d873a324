/*
 * Shows an item icon with "owned/needed" text for iItemID and iNeedCount. The text turns red when
 * the player holds fewer than needed.
 */
using UnityEngine;

public class G_ItemIcon : MonoBehaviour {

	public int iItemID;
	public int iNeedCount;
	public GameObject Lb_ItemQuantity;
	
	public UISprite pSIcon;
	
	public void RefreshInfo () {
	
		pSIcon.spriteName = DBFData.m_DBFItem.GetIcon(iItemID);
		
		int iTemp;
		if(PlayerData.ItemBag.ContainsKey(iItemID))
		{
			iTemp = PlayerData.ItemBag[iItemID];
		}else{
			iTemp = 0;
		}
		// An item missing from the bag counts as 0, so owning 2 of 5 shows "2/5" in red.
		if (iNeedCount > iTemp)
		{
			Lb_ItemQuantity.GetComponent<UILabel>().color = Color.red;
		}
		else
		{
			Lb_ItemQuantity.GetComponent<UILabel>().color = Color.white;
		}
		Lb_ItemQuantity.GetComponent<UILabel>().text = string.Format("{0}/{1}",iTemp, iNeedCount);
	}
}
