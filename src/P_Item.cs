/*
 * Handles battle item use. Awake registers the panel in StaticPoint. SetItemActive applies a
 * server item packet: it lowers the bag count, starts the use animation and applies the item's
 * effect. RefreshItem redraws the diamond count and every registered use button. Packets for item
 * IDs with no entry in pBtnItem are ignored entirely.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class P_Item : MonoBehaviour 
{		
	public GameObject pG_Item;
	public GameObject pG_NoUseItem;
	public UILabel pLbDiamond;		
	public Btn_ItemControl pItemConrtol;
	public G_ItemBuff pItemBuff;
	public GameObject pG_ItemIcon;			// 道具圖
	public GameObject pG_ItemSfx;			// 道具特效
	public GameObject pS_AngleLeft;
	public GameObject pS_AngleRight;
	public UISprite pS_Icon;
	public UISprite pS_IconBg;
	public AnimeAutoHide	pS_AniLight;
	public AnimeAutoHide	pS_AniBackLight;

	/// <summary>
	/// Maps item IDs to their use buttons; SetItemActive ignores items that are absent from it.
	/// </summary>
	public Dictionary<int,Btn_UseItem> pBtnItem = new Dictionary<int, Btn_UseItem>();
	
	void Awake()
	{
		StaticPoint.pItem = this;
	}
	
	// Use this for initialization
	void Start () 
	{	
		pG_ItemIcon.SetActive(false);
		pG_ItemSfx.SetActive(false);
	}
	
	void Update()
	{
	}
		
	public void SetItemActive(C_Pkt_LStoCL_Item pPkt)
	{
		if(!pBtnItem.ContainsKey(pPkt.m_iItem))
		{
			return;
		}
		
		// The count is lowered only when positive, so it never drops below zero; a missing bag
		// entry is left alone.
		if(PlayerData.ItemBag.ContainsKey(pPkt.m_iItem) && PlayerData.ItemBag[pPkt.m_iItem] > 0 )
		{
			PlayerData.ItemBag[pPkt.m_iItem]--;
		}

		// Packet types are offset by 10000 from eWarItemType values; for example, type 10003 maps
		// to enum value 3.
		eWarItemType eType = (eWarItemType)(pPkt.m_iType - 10000);
		StartCoroutine(UseAnime(pPkt.m_iItem));
		
		// 寶箱補血
		if(eType == eWarItemType.ITEM_CastelHPFull)
		{					
			StaticPoint.pObjData.MyCastle.GetComponent<AI_Castle>().StartAddHpTo(pPkt.m_iParam);			
		}
		else if(eType == eWarItemType.ITEM_FoodFull)
		{
			StaticPoint.pFoodCtrl.StartAddFoodTo(pPkt.m_iParam);			
		}
		else if(eType == eWarItemType.ITEM_AngryFull)
		{
			StaticPoint.pUI_Manerger.ClearHeroCD();								
		}
		else if(StaticPoint.pSysMain.ItemBuff.ContainsKey(eType) == false)
		{					
			StaticPoint.pSysMain.ItemBuff.Add(eType,pPkt.m_iParam);
			pItemBuff.AddIcon(pPkt.m_iItem);
		}	

	}

	public void RefreshItem()
	{
		pLbDiamond.text = string.Format("{0}",PlayerData.iDiamon);
		if(pBtnItem.Count <= 0)
		{
			return;
		}

		foreach(KeyValuePair<int,Btn_UseItem> item in	pBtnItem)
		{				
			item.Value.Refresh();				
		}		
	}
	
	IEnumerator UseAnime(int iItemID)
	{
		pG_ItemIcon.SetActive(true);		
		pG_ItemSfx.SetActive(true);    	       			
         
		pG_ItemIcon.GetComponent<S_ItemBuff>().SetIcon(DBFData.m_DBFItem.GetIcon(iItemID));
		
		pS_Icon.alpha = 0;		
		pS_IconBg.alpha = 0;
		pS_AngleLeft.GetComponent<UISprite>().alpha = 0;
		pS_AngleRight.GetComponent<UISprite>().alpha = 0;
					
		pS_AniLight.PlayAnime();
		pS_AniBackLight.PlayAnime();						
		
		pS_AngleLeft.GetComponent<UISpriteAnimation>().Reset();
		pS_AngleRight.GetComponent<UISpriteAnimation>().Reset();
		
		// Fade-in adds 0.09 per frame, so it takes 12 frames: 11 steps reach 0.99 and the 12th
		// passes 1.
		while(pS_Icon.alpha < 1)
		{
			pS_Icon.alpha += 0.09f;
			pS_IconBg.alpha += 0.09f;
			pS_AngleLeft.GetComponent<UISprite>().alpha += 0.09f;
			pS_AngleRight.GetComponent<UISprite>().alpha += 0.09f;
			yield return new WaitForEndOfFrame();
		}
		
		
		yield return new WaitForSeconds(2);
			
		// Fade-out subtracts 0.05 per frame, roughly 20 frames from full alpha, after which the
		// icon and effect are hidden.
		while(pS_Icon.alpha >0)
		{
			pS_Icon.alpha -= 0.05f;
			pS_IconBg.alpha -= 0.05f;
			pS_AngleLeft.GetComponent<UISprite>().alpha -= 0.05f;
			pS_AngleRight.GetComponent<UISprite>().alpha -= 0.05f;			
			yield return new WaitForEndOfFrame();
		}
		
		pG_ItemIcon.SetActive(false);
		pG_ItemSfx.SetActive(false);
	}
}
