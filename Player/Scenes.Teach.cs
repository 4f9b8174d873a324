// The tutorial's panels "Ui/Teach/<eTeach step>" and the army panel's guides, as their prefabs held
// them. A button that moves the tutorial on before it changes the page holds Btn_CloseMyself
// first, so the page it opens (the army panel) sees the next step.
using System;
using UnityEngine;

public static partial class Scenes
{
	static partial void RegisterTeach()
	{
		Host.RegisterPrefab("Ui/Teach/P_OpenAnime", go => go.GetComponent<P_OpenAnime>().iSrcID = new int[] { 620, 621, 622, 623, 624 }, typeof(P_OpenAnime));
		Host.RegisterPrefab("Ui/Teach/P_Welcome", go => Next(go, "Btn_Next", 640), typeof(P_Welcome));
		Host.RegisterPrefab("Ui/Teach/P_TeachGoal", go => Next(go, "Btn_Next", 642), typeof(P_TeachGoal));
		Host.RegisterPrefab("Ui/Teach/P_TeachAddSoldier", go => go.GetComponent<P_TeachAddSoldier>().pBtnSoldier = Child(go, "pBtnSoldier", typeof(G_SoldierIcon), typeof(UIButton)), typeof(P_TeachAddSoldier));
		Host.RegisterPrefab("Ui/Teach/P_TipStage01", SetTipStage01, typeof(P_TipStage01));
		Host.RegisterPrefab("Ui/Teach/P_Novice_02_01", go => NoviceMenu(go, 625, 0, UI_Name.Main), typeof(P_Novice_Menu));
		Host.RegisterPrefab("Ui/Teach/P_Novice_02_02", SetNoviceTelent, typeof(P_Novice_02_02));
		Host.RegisterPrefab("Ui/Teach/P_Novice_02_03", SetNoviceUpgrade, typeof(P_Novice_02_03));
		Host.RegisterPrefab("Ui/Teach/P_Novice_02_04", go => NoviceMenu(go, 626, 0, UI_Name.Main), typeof(P_Novice_Menu));
		Host.RegisterPrefab("Ui/Teach/P_Novice_02_05", go => NoviceMenu(go, 627, 1, UI_Name.Maps), typeof(P_Novice_Menu));
		Host.RegisterPrefab("Ui/Teach/P_Novice_02_06", SetNoviceStage, typeof(P_Novice_Normal));
		Host.RegisterPrefab("Ui/Teach/P_TipHero", SetTipHero, typeof(P_TipHero));
		Host.RegisterPrefab("Ui/Teach/P_ToMain2", go => { Text(go, "pSrc", 630); ToMain(go); }, typeof(UIPanel));
		Host.RegisterPrefab("Ui/Teach/P_TeachSetHero", go => { Text(go, "pSrc", 631); ToArmyList(go, "Btn_SetHero", 20, Panel_Type.Type_HeroToWar); }, typeof(UIPanel));
		Host.RegisterPrefab("Ui/Teach/P_TipToWar", go => go.GetComponent<P_TipToWar>().iSrcID = 632, typeof(P_TipToWar));
		Host.RegisterPrefab("Ui/Teach/P_WarnNoFly", ToMain, typeof(P_WarnNoFly));
		Host.RegisterPrefab("Ui/Teach/P_TeachSetS", go => { Text(go, "pSrc", 633); ToArmyList(go, "Btn_SetS", 21, Panel_Type.Type_SoldierToWar); }, typeof(UIPanel));
		Host.RegisterPrefab("Ui/Teach/P_TipSToWar", go => go.GetComponent<P_TipToWar>().iSrcID = 634, typeof(P_TipToWar));
		Host.RegisterPrefab("Ui/Teach/G_SetHero", go => go.GetComponent<SetSrc>().iSrcID = 635, typeof(SetSrc));
		Host.RegisterPrefab("Ui/Teach/G_SetS", go => go.GetComponent<SetSrc>().iSrcID = 636, typeof(SetSrc));
	}

	/// <summary>
	/// A button labelled with that string that closes the panel and moves the tutorial on, then
	/// runs the given components (a page it opens sees the next step).
	/// </summary>
	static GameObject Next(GameObject pPanel, string strName, int iLabel, params Type[] listType)
	{
		Type[] listAll = new Type[listType.Length + 2];
		listAll[0] = typeof(Btn_CloseMyself);
		listAll[1] = typeof(UIButton);
		listType.CopyTo(listAll, 2);
		GameObject go = Host.Build(strName, pPanel, b => b.GetComponent<Btn_CloseMyself>().pTarget = pPanel, listAll);
		Text(go, "Lb_Btn", iLabel);
		return go;
	}

	static void Text(GameObject pParent, string strName, int iSrcID)
	{
		Host.Build(strName, pParent, go => { go.GetComponent<SetSrc>().iSrcID = iSrcID; go.GetComponent<SetSrc>().pSrc = go.GetComponent<UILabel>(); }, typeof(UILabel), typeof(SetSrc));
	}

	/// <summary>
	/// Back to the main page, where the army panel opens on the next step.
	/// </summary>
	static void ToMain(GameObject pPanel)
	{
		Next(pPanel, "Btn_Main", 0, typeof(UI_BtnMainMenu)).GetComponent<UI_BtnMainMenu>().MyTag = UI_Name.Main;
	}

	/// <summary>
	/// Over the army panel's hero or soldier slot: the army list, which closes the army panel on
	/// the next step.
	/// </summary>
	static void ToArmyList(GameObject pPanel, string strName, int iLabel, Panel_Type eType)
	{
		UI_BtnNormal pBtn = Next(pPanel, strName, iLabel, typeof(UI_BtnNormal)).GetComponent<UI_BtnNormal>();
		pBtn.MyTag = UI_Name.ArmyList;
		pBtn.iType = eType;
	}

	/// <summary>
	/// The side menu hidden, one menu button (labelled with that string) that opens the page.
	/// </summary>
	static void NoviceMenu(GameObject go, int iSrcID, int iBtnID, UI_Name eTag)
	{
		P_Novice_Menu pMenu = go.GetComponent<P_Novice_Menu>();
		pMenu.iSrcID = iSrcID;
		pMenu.iBtnID = iBtnID;
		pMenu.pBtnMain = Host.Build(eTag == UI_Name.Main ? "Btn_Main" : "Btn_Map", go, b => b.GetComponent<UI_BtnMainMenu>().MyTag = eTag, typeof(UI_BtnMainMenu), typeof(UIButton));
	}

	static void SetNoviceTelent(GameObject go)
	{
		P_Novice_02_02 pNovice = go.GetComponent<P_Novice_02_02>();
		pNovice.pBtnTelent = PageButton(go, "pBtnTelent", UI_Name.Telent, 0, typeof(UIButton));
		pNovice.pBtnLb = Label(pNovice.pBtnTelent, "pBtnLb");
	}

	/// <summary>
	/// The first soldier's talent level up.
	/// </summary>
	static void SetNoviceUpgrade(GameObject go)
	{
		P_Novice_02_03 pNovice = go.GetComponent<P_Novice_02_03>();
		pNovice.pBtnUpgrate = Host.Build("pBtnUpgrate", go, b => { b.GetComponent<UI_BtnTelentUpgrade>().iType = 1; b.GetComponent<UI_BtnTelentUpgrade>().iTelent = GameDefine.SOLDIER_START; }, typeof(UI_BtnTelentUpgrade), typeof(UIButton));
		pNovice.pBtnLb = Label(pNovice.pBtnUpgrate, "pBtnLb");
	}

	/// <summary>
	/// A copy of the second stage's map button: the tap marches straight into its battle.
	/// </summary>
	static void SetNoviceStage(GameObject go)
	{
		P_Novice_Normal pNovice = go.GetComponent<P_Novice_Normal>();
		pNovice.iSrcID = 629;
		pNovice.pBtn = Host.Build("Btn_Stage02", go, b => b.GetComponent<UI_BtnStage>().iStageID = 2, typeof(UI_BtnStage), typeof(UI_BtnStartFight));
		pNovice.pBtn.GetComponent<UI_BtnStage>().Lb_Stage.text = "02";
	}

	/// <summary>
	/// Each tip holds its text.
	/// </summary>
	static void SetTipStage01(GameObject go)
	{
		P_TipStage01 pTip = go.GetComponent<P_TipStage01>();
		pTip.pSrcFood = Label(pTip.pTipFood = Child(go, "pTipFood"), "pSrcFood");
		pTip.pSrcCost = Label(pTip.pTipCost = Child(go, "pTipCost"), "pSrcCost");
		pTip.pSrcAttack = Label(pTip.pTipAttack = Child(go, "pTipAttack"), "pSrcAttack");
		pTip.pSrcAtkCD = Label(pTip.pTipAtkCD = Child(go, "pTipAtkCD"), "pSrcAtkCD");
		pTip.pSrcScroll = Label(pTip.pTipScroll = Child(go, "pTipScroll"), "pSrcScroll");
	}

	static void SetTipHero(GameObject go)
	{
		P_TipHero pTip = go.GetComponent<P_TipHero>();
		pTip.pSrcFirst = Label(pTip.pFirst = Child(go, "pFirst"), "pSrcFirst");
		pTip.pSrcHero = Label(pTip.pHero = Child(go, "pHero"), "pSrcHero");
		pTip.pSrcSummon = Label(pTip.pSummon = Child(go, "pSummon"), "pSrcSummon");
		pTip.pSrcSkill = Label(pTip.pSkill = Child(go, "pSkill"), "pSrcSkill");
		pTip.pSrcHeroAngry = Label(pTip.pHeroAngry = Child(go, "pHeroAngry"), "pSrcHeroAngry");
	}
}
