/*
 * Fills one row of the army list with either a hero's or a soldier's stats, picked by the page
 * type given to RefreshObj, and keyed by iGUID, which must already be set. Hero rows read the
 * level from PlayerData.HeroInfo and show the guard and to-war buttons. Soldier rows hide the
 * level, show cost and food, and set up the check button. That button's selected state comes from
 * CheckUse, which also raises the parent list's select count. GetSelect reads that state back
 * later, and RefreshLable sets the fixed captions.
 */
using UnityEngine;

public class G_ArmyList : MonoBehaviour 
{
	/// <summary>
	/// Hero or soldier id for this row; every lookup in both refresh paths is keyed by it, so it
	/// must be set before RefreshObj.
	/// </summary>
	public int		 	iGUID;

	public GameObject	Obj_HeroBg;
	public GameObject	Obj_HeroHead;

	public UILabel      pLbNameValue;
	public UILabel      pLbLvValue;
	
	public UILabel 		pLbHP;
	public UILabel 		pLbHPValue;
	
	public UILabel 		pLbAtk;
	public UILabel  	pLbAtkValue;

	public GameObject	Obj_FoodGroup;
	public UILabel		pLbFood;
	public UILabel  	pLbFoodValue;

	public GameObject	Obj_CostGroup;
	public UILabel		pLbCost;
	public UILabel  	pLbCostValue;
	
	public GameObject 	Obj_SFly;
	public GameObject 	Obj_SGround;
	public GameObject 	Obj_Sky;
	
	public GameObject	Obj_BtnHeroInfo;
	public GameObject	Obj_BtnStatu;
	public GameObject	Obj_BtnGuard;
	public GameObject	Obj_BtnAtkHero;
	public GameObject	Obj_SFood;

	/// <summary>
	/// Stored by RefreshObj and later copied into the soldier check button.
	/// </summary>
	Panel_Type			iType;

	public void RefreshObj(Panel_Type iPageType)
	{
		iType=iPageType;
		// Any other page type only updates iType and leaves the row's contents as they were.
		switch(iType)
		{
		case Panel_Type.Type_HeroToWar:
			RefreshByHeroID(DBFData.m_DBFHero);
			break;
		case Panel_Type.Type_SoldierToWar:
			RefreshSoldierToWar(DBFData.m_DBFSoldier);
			break;
		}
	}

	void RefreshByHeroID(cDBFHero pDBFHero)
	{
		// The background depends on the hero's quality in PlayerData.HeroInfo, so that data needs
		// an entry for iGUID or this indexing fails.
		Obj_HeroBg.GetComponent<UISprite>().spriteName=ToolKit.GetHeroIconBgName(iGUID,PlayerData.HeroInfo[iGUID].m_iQuality);
		Obj_HeroHead.GetComponent<UISprite>().spriteName = pDBFHero.GetIcon(iGUID);
		
		ToolKit.SetStrByID(pDBFHero.GetObjNameID(iGUID),pLbNameValue);
        
        pLbLvValue.gameObject.SetActive(true);
		// String 46 is followed directly by the level number, with no separator.
		pLbLvValue.text= DBFData.m_DBFString.GetSting(46)+PlayerData.HeroInfo[iGUID].m_iLevel;
		
		// HP and attack are computed from the hero id and its current level, so a level-up shows
		// on the next refresh.
		pLbHPValue.text =string.Format ("{0}",ValueTool.HeroHp(iGUID,PlayerData.HeroInfo[iGUID].m_iLevel));
        pLbAtkValue.text = string.Format("{0}", ValueTool.HeroAtk(iGUID, PlayerData.HeroInfo[iGUID].m_iLevel)); 
		
		// Cost and food apply only to soldiers; the soldier path turns both groups back on, so one
		// row can switch between types.
		Obj_CostGroup.SetActive(false);
		Obj_FoodGroup.SetActive(false);

		// Each of the three capability icons is white when its flag is true and tinted
		// GameDefine.IconColor when false.
		Obj_SFly.GetComponent<UISprite>().color =  pDBFHero.GetIsFly(iGUID)? Color.white : GameDefine.IconColor;
		Obj_SGround.GetComponent<UISprite>().color =  pDBFHero.GetAtkGround(iGUID)? Color.white : GameDefine.IconColor;
		Obj_Sky.GetComponent<UISprite>().color =  pDBFHero.GetAtkFly(iGUID)? Color.white : GameDefine.IconColor;
		// RefreshObj reaches this method only for Type_HeroToWar, so this block runs on every hero
		// refresh.
		if(iType == Panel_Type.Type_HeroToWar)
		{
			Obj_BtnStatu.SetActive(false);
			
			Obj_BtnGuard.SetActive(true);
			// The id is set before RefreshBg so that each button draws the state for this hero.
			Obj_BtnGuard.GetComponent<UI_BtnSetGuard>().iGUID = iGUID;
			Obj_BtnGuard.GetComponent<UI_BtnSetGuard>().RefreshBg();
			
			Obj_BtnAtkHero.SetActive(true);
			Obj_BtnAtkHero.GetComponent<UI_BtnSetToWar>().iGUID = iGUID;
			Obj_BtnAtkHero.GetComponent<UI_BtnSetToWar>().RefreshBg();
		}
		
		// Refreshed after each hero pick: one UI_BtnNormal, or a click opens the page once per refresh.
		if(Obj_BtnHeroInfo.GetComponent<UI_BtnNormal>() == null)
			Obj_BtnHeroInfo.AddComponent<UI_BtnNormal>().MyTag=UI_Name.HeroInfo;
		// Dragging from the button moves this row's parent, kept inside its panel, rather than the
		// button itself.
		Obj_BtnHeroInfo.GetComponent<UIDragObject>().target = transform.parent.transform;
		Obj_BtnHeroInfo.GetComponent<UIDragObject>().restrictWithinPanel =true;
	}


	void RefreshSoldierToWar(cDBFSoldier pDBFSoldier)
	{
		// All soldiers share one fixed background sprite, while hero backgrounds depend on
		// quality.
		Obj_HeroBg.GetComponent<UISprite>().spriteName="i_soldier_01";
		Obj_HeroHead.GetComponent<UISprite>().spriteName=pDBFSoldier.GetIcon(iGUID);
		
		ToolKit.SetStrByID(pDBFSoldier.GetNameID(iGUID),pLbNameValue);
		
        pLbLvValue.gameObject.SetActive(false); 
		
		// Soldier HP and attack scale with the soldier's talent level from PlayerData.GetS_Telent,
		// not with a hero level.
		pLbHPValue.text =string.Format("{0}",ValueTool.SoldierHp(iGUID,PlayerData.GetS_Telent(iGUID)));
        pLbAtkValue.text = string.Format("{0}", ValueTool.SoldierAtk(iGUID, PlayerData.GetS_Telent(iGUID))); 
		
		Obj_CostGroup.SetActive(true);
		pLbCostValue.text =string.Format("{0}",pDBFSoldier.GetCost(iGUID));
		
		Obj_FoodGroup.SetActive(true);
		pLbFoodValue.text =string.Format("{0}",pDBFSoldier.GetFood(iGUID));

		Obj_SFly.GetComponent<UISprite>().color =  pDBFSoldier.GetIsFly(iGUID)? Color.white : GameDefine.IconColor;
		Obj_SGround.GetComponent<UISprite>().color =  pDBFSoldier.GetAtkGround(iGUID)? Color.white : GameDefine.IconColor;
		Obj_Sky.GetComponent<UISprite>().color =  pDBFSoldier.GetAtkFly(iGUID)? Color.white : GameDefine.IconColor;

		Obj_BtnStatu.SetActive(true);
        Obj_BtnStatu.GetComponent<UIDragObject>().target = transform.parent.transform;
        Obj_BtnStatu.GetComponent<UIDragObject>().restrictWithinPanel = true;

		Obj_BtnHeroInfo.AddComponent<UI_BtnNormal>().MyTag=UI_Name.Telent;
		Obj_BtnHeroInfo.GetComponent<UIDragObject>().target = transform.parent.transform;
		Obj_BtnHeroInfo.GetComponent<UIDragObject>().restrictWithinPanel =true;
		
		// The id, the page type and the selection from CheckUse are all set before RefreshBg draws
		// the button. Because CheckUse raises the list's count, every soldier refresh adds to that
		// count.
		Obj_BtnStatu.GetComponent<UI_BtnArmyListCheck>().iGUID=iGUID;
		Obj_BtnStatu.GetComponent<UI_BtnArmyListCheck>().iType=iType;
		Obj_BtnStatu.GetComponent<UI_BtnArmyListCheck>().bSelect = CheckUse();
		Obj_BtnStatu.GetComponent<UI_BtnArmyListCheck>().RefreshBg();

		Obj_BtnGuard.SetActive(false);
		Obj_BtnAtkHero.SetActive(false);
	}

	/// <summary>
	/// Also turns the cost group back on; a later hero refresh hides it again.
	/// </summary>
	public void RefreshLable()
	{
        Obj_CostGroup.SetActive(true);
		pLbHP.text =  DBFData.m_DBFString.GetSting(23);
		pLbAtk.text = DBFData.m_DBFString.GetSting(24);
		pLbFood.text =  DBFData.m_DBFString.GetSting(26);
		pLbCost.text = DBFData.m_DBFString.GetSting(25);
	}
	/// <summary>
	/// Reads the flag held by the check button, which only the soldier path sets up.
	/// </summary>
	public bool GetSelect()
	{
		return Obj_BtnStatu.GetComponent<UI_BtnArmyListCheck>().bSelect;
	}

	/// <summary>
	/// Checks the six deployed slots for this soldier and adds its matches to the list's count.
	/// </summary>
	bool CheckUse()
	{
		// Each matching slot adds one to the count, so a soldier placed in two slots counts twice
		// but returns true once. Nothing here resets the count, so it must be cleared before a set
		// of rows is refreshed.
		bool bCheck=false;
		for (int i=0;i<GameDefine.MAX_SOLDIERTOWAR;i++)
		{
			if(iGUID == MainData.iSoliderID[i])
			{
				bCheck= true;
				StaticPoint.pArmyList.iSelectCount++;
			}
		}
		return bCheck;
	}
}
