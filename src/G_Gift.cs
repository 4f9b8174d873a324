/*
 * Fills one gift row from a C_Gift: it sets the drag target to the list and passes the item ID to
 * the get button, then picks the icon and background by item type and sets the title and note
 * text.
 */
using UnityEngine;

public class G_Gift : MonoBehaviour {

	public GameObject Obj_BtnGift;
	public UISprite pSIcon;
	public UISprite pSIconBg;
	public UILabel pLbTitle;
	public UILabel pLbSrc;
	private C_Gift pMyGift;
	
	public void RefreshInfo (C_Gift pGift,GameObject pGroupList) 
	{
		pMyGift = pGift;
		
		Obj_BtnGift.GetComponent<UIDragObject>().target = pGroupList.transform;
		
		Obj_BtnGift.GetComponent<Btn_GetGift>().iItemID = pMyGift.m_iItem;
		
		// Item types 20000 to 20011 are drawn as heroes: the item value is the hero ID and type
		// minus 19999 gives grade 1 to 12, so type 20003 gives grade 4.
		if(DBFData.m_DBFItem.GetType(pMyGift.m_iItem) >= 20000 && DBFData.m_DBFItem.GetType(pMyGift.m_iItem) <= 20011)
		{
			pSIconBg.spriteName = ToolKit.GetHeroIconBgName(DBFData.m_DBFItem.GetValue(pMyGift.m_iItem),DBFData.m_DBFItem.GetType(pMyGift.m_iItem) - 19999);
			pSIcon.spriteName = DBFData.m_DBFHero.GetIcon(DBFData.m_DBFItem.GetValue(pMyGift.m_iItem));
		}
		else
		{
			pSIconBg.spriteName = "i_soldier_01";
			pSIcon.spriteName = DBFData.m_DBFItem.GetIcon(pMyGift.m_iItem);
		}
		ToolKit.SetStrByID(DBFData.m_DBFItem.GetNameID(pMyGift.m_iItem),pLbTitle);
		pLbSrc.text = pMyGift.m_szNote;
	}
}
