/*
 * Hero quality upgrade page. It shows the current card, the next-quality card, the success chance
 * and the required item icons, then animates the result. Start requests item data and builds the
 * cards, and RefreshItem, called when that data arrives, closes the loading screen and fills in
 * the icons. StartShowLvUp hides the controls and runs ShowLvUp, which slides and flips the card
 * and plays success or failure effects. It then enables the page collider, so the next click
 * (OnClick) restores the comparison layout.
 */
using UnityEngine;
using System.Collections;

public class P_CheckIncrease : MonoBehaviour,UI_Base {

	public int iNowCardGUID=0;

	public GameObject Anchor_Center;	
	public GameObject Obj_BtnIncrease;
	public GameObject pObjArrow;
	public GameObject pObjChance;
	
	public UILabel pLbChance;
	public UILabel pLbIncrease;
	
	public G_LevelUp pObjLvUp;
	
	private GameObject Obj_HeroCardNow;
	private GameObject Obj_HeroCardNext;
	private GameObject[] Obj_itemIcon = new GameObject[GameDefine.MAX_POWERITEM];


	void Awake()
	{
		StaticPoint.pCheckIncrease = this;
	}
	
	void Start ()
	{
		UIControl.pUIControl.pNowBase = this;
		StaticPoint.pLoading.OpenPage((int)eLangTip.WaitAmin);
		if(!cServer.m_ccClientNetwork.Send_Data(PlayerData.iGUID, (int)NetName.ITEM_DATA,(int)Setting.m_Language))
		{
			StaticPoint.pTip.TipStrID((int)eLangTip.FailServer);
			StaticPoint.pLoading.LeavePage();
		}
		// Here the page type field carries the hero's GUID, which indexes HeroInfo.
		iNowCardGUID = UIControl.pUIControl.iNowType;
		UIControl.pMainMenu.SetBackTag(UI_Name.HeroInfo,1);
		UIControl.pMainMenu.SetPlusBtn(true,false,false);
		UIControl.pMainMenu.RefreshMenu();
		CreateCard();
		RefreshCard();
		UIControl.pMainMenu.pPageTitle.ShowTitle(146);
		Obj_BtnIncrease.GetComponent<UI_BtnIncrease>().iHeroID = UIControl.pUIControl.iNowType;
		ToolKit.SetStrByID(150,pLbIncrease);
		if(GoogleAnalytics.instance)
			GoogleAnalytics.instance.LogScreen(PlayerData.iGUID, "Open CheckIncrease");
		// Clicks on the page do nothing until a result animation has finished.
		collider.enabled=false;
	}
	
	void OnClick()
	{
		collider.enabled=false;
		// Puts back the card position that ShowLvUp moved before showing the comparison controls
		// again.
		Obj_HeroCardNow.transform.localPosition = new Vector3(-190,30,0);
		Obj_HeroCardNext.transform.localPosition = new Vector3(190,30,0);
		
		for(int i=0;i<GameDefine.MAX_POWERITEM;i++)
			Obj_itemIcon[i].SetActive(true);
		Obj_BtnIncrease.SetActive(true);
		Obj_HeroCardNext.SetActive(true);
		pObjArrow.SetActive(true);
		pObjChance.SetActive(true);
		
		RefreshCard();
		RefreshItem();
	}
	
	public void LeavePage()
	{
		UIControl.pMainMenu.pPageTitle.HideTitle();	
		Destroy(Obj_HeroCardNow);
		Destroy(Obj_HeroCardNext);
		for(int i=0;i<GameDefine.MAX_POWERITEM;i++)
			Destroy(Obj_itemIcon[i]);
		
		Resources.UnloadUnusedAssets();
	}
	
	private void CreateCard()
	{
		Obj_HeroCardNow = StaticPoint.pUITool.CreateUI(Anchor_Center,"Ui/Prefab/HeroCard");
		Obj_HeroCardNow.transform.localPosition = new Vector3(-190,30,0);	
		Obj_HeroCardNow.name = "HeroCardNow";
		Obj_HeroCardNext= StaticPoint.pUITool.CreateUI(Anchor_Center,"Ui/Prefab/HeroCard");
		Obj_HeroCardNext.transform.localPosition = new Vector3(190,30,0);
		Obj_HeroCardNext.name = "HeroCardNext";
		for(int i=0;i<GameDefine.MAX_POWERITEM;i++)
		{
			Obj_itemIcon[i] = StaticPoint.pUITool.CreateUI(Anchor_Center,"Ui/Prefab/ItemIcon");
			// Icons sit 91 units apart from x = -270, so the third one is at -88.
			Obj_itemIcon[i].transform.localPosition = new Vector3(-270+i*91,-220,0);
		}
	}
	
	public void RefreshCard()
	{
		C_Hero Card = PlayerData.HeroInfo[iNowCardGUID];
		Obj_HeroCardNow.GetComponent<G_HeroCard>().RefreshInfo(iNowCardGUID,Card.m_iQuality,Card.m_iLevel,Card.m_iExp);
		// At maximum quality there is no next card, and the chance shows dashes.
		if(PlayerData.HeroInfo[iNowCardGUID].m_iQuality >= GameDefine.MAX_HEROQUELITY)
		{
			Obj_HeroCardNext.SetActive(false);
			pLbChance.text = "--";
		}
		else
		{
			Obj_HeroCardNext.GetComponent<G_HeroCard>().RefreshInfo(iNowCardGUID,Card.m_iQuality+1,Card.m_iLevel,Card.m_iExp);
			// The table value is divided by 100 for display, e.g. 5000 shows 50%.
			pLbChance.text = string.Format("{0}%",DBFData.m_DBFPowerUp.GetUpChance(Card.m_iQuality+1)/100);
		}		
	}
	
	public void RefreshItem()
	{
		if(StaticPoint.pLoading)
			StaticPoint.pLoading.LeavePage();

		// Loading is closed before this check, so it ends even when another page is current; icons
		// are filled only on the LevelUp page.
		if(UIControl.pUIControl.eNowPage != UI_Name.LevelUp)
		return;
		
		for(int i=0;i<GameDefine.MAX_POWERITEM;i++)
		{
			// Item IDs and counts come from the next quality, m_iQuality + 1.
			Obj_itemIcon[i].GetComponent<G_ItemIcon>().iItemID = DBFData.m_DBFPowerUp.GetItemID(PlayerData.HeroInfo[iNowCardGUID].m_iQuality+1,i);
			Obj_itemIcon[i].GetComponent<G_ItemIcon>().iNeedCount = DBFData.m_DBFPowerUp.GetCount(PlayerData.HeroInfo[iNowCardGUID].m_iQuality+1);
			Obj_itemIcon[i].GetComponent<G_ItemIcon>().RefreshInfo();
		}
		Obj_BtnIncrease.GetComponent<UI_BtnIncrease>().RefreshBtn();
	}
	
	public void StartShowLvUp(bool bIsSuccess)
	{
		for(int i=0;i<GameDefine.MAX_POWERITEM;i++)
			Obj_itemIcon[i].SetActive(false);
		Obj_BtnIncrease.SetActive(false);
		Obj_HeroCardNext.SetActive(false);
		pObjArrow.SetActive(false);
		pObjChance.SetActive(false);
		StartCoroutine(ShowLvUp(bIsSuccess));
	}
	
	IEnumerator ShowLvUp(bool bIsSuccess)
	{
		G_HeroCard pCard = Obj_HeroCardNow.GetComponent<G_HeroCard>();
		pCard.pS_Light.alpha = 0;
		StaticPoint.pSet.PlaySoundOnce(StaticPoint.pSound_Menu.DrawCard,1,1);
		// The card moves a fixed step each frame until its local x reaches 0, so the speed depends
		// on frame rate.
		while(Obj_HeroCardNow.transform.localPosition.x < 0)
		{
			Obj_HeroCardNow.transform.Translate(new Vector3(0.0247f,-0.0026f,0));
			yield return new WaitForEndOfFrame();
		}
		
		pCard.pAni_Rotation.Play();
		pCard.pAni_Light.gameObject.SetActive(bIsSuccess);
		pCard.pAni_Light.Play();

		while(pCard.pAni_Rotation.isPlaying)
			yield return new WaitForEndOfFrame();
		// The card is redrawn from HeroInfo after the flip and shows the quality the server left,
		// upgraded or unchanged.
		pCard.RefreshInfo(iNowCardGUID,PlayerData.HeroInfo[iNowCardGUID].m_iQuality,PlayerData.HeroInfo[iNowCardGUID].m_iLevel,PlayerData.HeroInfo[iNowCardGUID].m_iExp);
		
		yield return new WaitForEndOfFrame();
		if(bIsSuccess)
			StaticPoint.pSet.PlaySoundOnce(StaticPoint.pSound_Menu.LevelUp,1,1);
		// The level-up object is active only on success, but PlayLvUp is called either way.
		pObjLvUp.gameObject.SetActive(bIsSuccess);
		pObjLvUp.PlayLvUp();
		collider.enabled=true;
		if(!bIsSuccess)
			StaticPoint.pTip.TipStrID(546);
		
		yield return new WaitForSeconds(1);
		if(bIsSuccess)
			StaticPoint.pSet.PlaySoundOnce(StaticPoint.pSound_Menu.Clap,1,1);
	}
}
