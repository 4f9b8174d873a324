/*
 * Builds the scrolling list of hero or soldier rows used to pick what goes to war, chosen by
 * UIControl's current page type. On the hero page, Start asks the server for hero data and
 * RefreshHeroList builds rows once PlayerData.HeroInfo is filled. On the soldier page,
 * AddSoldierList builds rows at once from PlayerData.Telent. UpdateToSoliderID copies selected
 * soldier rows into MainData.iSoliderID, and LeavePage saves the choices to PlayerPrefs and
 * destroys the rows.
 */
using UnityEngine;
using System.Collections.Generic;

public class P_ArmyList : MonoBehaviour,UI_Base {
	
	public GameObject GroupList;
	public GameObject Control;

	public int iSelectCount;
	public List<GameObject> ObjList = new List<GameObject>();
	
	void Awake()
	{
		StaticPoint.pArmyList = this;
	}
	
	void Start () {
		UIControl.pUIControl.pNowBase = this;
		gameObject.GetComponent<UIPanel>().alpha = 0;
		Control.GetComponent<UIDragObject>().target = GroupList.transform;
		UIControl.pMainMenu.SetPlusBtn(true,false,false);
		UIControl.pMainMenu.RefreshMenu();
		switch(UIControl.pUIControl.iNowType)
		{
		case (int)Panel_Type.Type_HeroToWar:
			UIControl.pMainMenu.pPageTitle.ShowTitle(20);
			StaticPoint.pLoading.OpenPage((int)eLangTip.WaitAmin);
			// HeroInfo is emptied before the request so RefreshHeroList only sees the fresh reply.
			PlayerData.HeroInfo.Clear();
			// On a failed send the loading page closes here; otherwise it stays until
			// RefreshHeroList closes it.
			if(!cServer.m_ccClientNetwork.Send_Data(PlayerData.iGUID, (int)NetName.HERO_DATA,(int)Setting.m_Language))
			{
				StaticPoint.pTip.TipStrID((int)eLangTip.FailServer);
				StaticPoint.pLoading.LeavePage();
			}
			if(GoogleAnalytics.instance)
				GoogleAnalytics.instance.LogScreen(PlayerData.iGUID, "Open HeroToWar");
			break;
		case (int)Panel_Type.Type_SoldierToWar:
			UIControl.pMainMenu.pPageTitle.ShowTitle(21);
			UIControl.pMainMenu.SetBackTag(UI_Name.Main,0);
			AddSoldierList();
			if(GoogleAnalytics.instance)
				GoogleAnalytics.instance.LogScreen(PlayerData.iGUID, "Open SoldierToWar");
			break;
		}
	}
	
	public void LeavePage()
	{	
		PlayerPrefs.SetInt("MyHeroID",MainData.iMyHeroID);
		PlayerPrefs.SetInt("MyDefHeroID",MainData.iMyDefHeroID);
		for(int i=0;i<GameDefine.MAX_SOLDIERTOWAR;i++)
		{	
			// Slot numbers are padded to two digits, e.g. slot 3 is saved as MyWarSoldier03.
			string sKey = string.Format("MyWarSoldier{0:00}",i);
			PlayerPrefs.SetInt(sKey,MainData.iSoliderID[i]);
		}
		PlayerPrefs.Save();
		
		UIControl.pMainMenu.pPageTitle.HideTitle();	
		foreach(GameObject Obj in ObjList)
			Destroy(Obj);
		ObjList.Clear();		
		
		Resources.UnloadUnusedAssets();
	}	
	
	public void RefreshHeroList()
	{
		// A second reply (the page opened twice) replaces the rows of the first.
		foreach(GameObject Obj in ObjList)
			Destroy(Obj);
		ObjList.Clear();
		int index = 0;
		foreach(KeyValuePair<int,C_Hero> pair in PlayerData.HeroInfo)
		{
			// Heroes at level 0 get no row and take no position.
			if(pair.Value.m_iLevel > 0)
			{
				GameObject Obj = StaticPoint.pUITool.CreateUI(GroupList,"Ui/Prefab/HeroGroup");
				// Rows step 150 units down, so index 2 sits at y = -305.
				Obj.transform.localPosition = new Vector3(-10,-150*index-5,0);
				Obj.GetComponent<G_ArmyList>().iGUID = pair.Key;
				Obj.GetComponent<G_ArmyList>().RefreshLable();
				Obj.GetComponent<G_ArmyList>().RefreshObj((Panel_Type)UIControl.pUIControl.iNowType);
				ObjList.Add(Obj);
				index ++;
			}
		}
		StaticPoint.pLoading.LeavePage();
	}
	
	private void AddSoldierList()
	{
		float fIndex = 0;
		iSelectCount = 0;
		for(int i=GameDefine.SOLDIER_START;i<=GameDefine.SOLDIER_END;i++)
		{
			if(!PlayerData.Telent.ContainsKey(i))
				continue;
			
			GameObject Obj = StaticPoint.pUITool.CreateUI(GroupList,"Ui/Prefab/HeroGroup");
			Obj.transform.localPosition = new Vector3(-10,0-150*fIndex,0);
			// A soldier whose Telent value is 10 or more uses the ID 100 higher when that entry
			// exists, e.g. soldier 5 at 12 with 105 present shows 105.
			if(PlayerData.Telent[i] >= 10 && PlayerData.Telent.ContainsKey(i+100))
				Obj.GetComponent<G_ArmyList>().iGUID = i+100;
			else	
				Obj.GetComponent<G_ArmyList>().iGUID = i;
			Obj.GetComponent<G_ArmyList>().RefreshLable();
			Obj.GetComponent<G_ArmyList>().RefreshObj((Panel_Type)UIControl.pUIControl.iNowType);
			ObjList.Add(Obj);
			fIndex++;
		}			
	}
	
	/// <summary>
	/// Re-applies the page type to each existing row without rebuilding the list.
	/// </summary>
	public void RefreshAll()
	{
		foreach(GameObject Obj in ObjList)
		{
			Obj.GetComponent<G_ArmyList>().RefreshObj((Panel_Type)UIControl.pUIControl.iNowType);
		}
	}
	
	public void UpdateToSoliderID()
	{
		for(int i=0;i<GameDefine.MAX_SOLDIERTOWAR;i++)
			MainData.iSoliderID[i] = 0;
		
		int iIndex = 0;
		foreach(GameObject Obj in ObjList)
		{
			// Selections count only on the soldier page; those beyond MAX_SOLDIERTOWAR are dropped
			// and unfilled slots stay 0.
			if(UIControl.pUIControl.iNowType == (int)Panel_Type.Type_SoldierToWar && Obj.GetComponent<G_ArmyList>().GetSelect() && iIndex<GameDefine.MAX_SOLDIERTOWAR)
			{
				MainData.iSoliderID[iIndex] = Obj.GetComponent<G_ArmyList>().iGUID;
				iIndex ++;
			}
		}
	}
}
